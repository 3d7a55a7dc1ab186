/*
 * Checks rules that hold across several events: a refound page keeps its song, mute carries to the
 * next page, the rise count restarts on loss, taps are ignored while an effect runs, any lost page
 * re-enables tap focus, and QCAR switched off leaves meshes alone.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
    /// <summary>
    /// In the stub GUI, y counts from the top of the 480-pixel screen, so GUI.Button tests this
    /// point at y = 480 - 427 = 53, near the top right of the 800 by 480 screen.
    /// </summary>
    const string Mute = "tap 747 427";

    [Fact]
    public void TheSamePageFoundAgainKeepsItsSongAndUnknownNamesAreIgnored()
    {
        // The refound page must not restart its song, so more than one second must have played.
        // Names with no clip, here "Nada", must leave both audio sources as they were.
        Play.AR("find A_Carta", "wait 1", "lose A_Carta", "find A_Carta");
        Assert.True(Play.Music.isPlaying);
        Assert.True(Play.Music.time > 1f);
        var audio = Play.Get<AudioManager>("ARCamera");
        audio.TocaMusica("Nada");
        audio.TocaAudio("Nada");
        Assert.Equal("ACartaMusica", Play.Music.clip.name);
        Assert.Null(Play.Voice.clip);
    }

    [Fact]
    public void APageFoundWhileMutedGetsItsSongPausedUntilUnmuted()
    {
        // Muting while A_Carta plays carries over: E_Preciso_Ler's song is loaded but paused, and
        // the next tap on the button resumes it.
        Play.AR("find A_Carta", Mute, "lose A_Carta", "find E_Preciso_Ler");
        Assert.Equal("EPrecisoLerMusica", Play.Music.clip.name);
        Assert.True(Play.Music.isPaused);
        Play.Run(Mute);
        Assert.True(Play.Music.isPlaying);
    }

    [Fact]
    public void ObjectsRiseAfterThreeTrackedSecondsAndLosingThePageRestartsTheCount()
    {
        const string path = "A_Carta/G_ACarta_Pg2/";
        // 2 s tracked, a loss, then 2 s more makes 4 s in all but only 2 s since the page came
        // back, so Objeto1 is still held at speed 0. After 1.1 s more, 3.1 s have passed since the
        // refind and it rises.
        Play.AR("find A_Carta", "tap " + path + "BotaoInicial", "wait 2", "lose A_Carta", "find A_Carta", "wait 2");
        Assert.Equal(0f, Play.Get<Animation>(path + "Objeto1")["Levanta"].speed);
        Play.Run("wait 1.1");
        Assert.Equal(1f, Play.Get<Animation>(path + "Objeto1")["Levanta"].speed);
    }

    [Fact]
    public void FilhoIgnoresTapsWhilePlacingAndStopsAtTheLastSlot()
    {
        const string filho = "tap Livro_E_Livro/G_LivroELivro_Pg9/Filho";
        // The second tap, 1 s in, falls inside the placing and is ignored, so the count stays 2.
        // The three spaced taps that follow give 3, then 4, and the last finds no slot beyond the
        // fourth book.
        Play.AR("find Livro_E_Livro", filho, "wait 1", filho, "wait 1");
        var manager = Play.Get<G_LivroELivro_Pg9>("Livro_E_Livro/G_LivroELivro_Pg9");
        Assert.Equal(2, manager.quantidadeDeLivros);
        Play.Run(filho, "wait 2.1", filho, "wait 2.1", filho, "wait 2.1");
        Assert.Equal(4, manager.quantidadeDeLivros);
        Assert.True(manager.Livros[3].activeSelf);
    }

    [Theory]
    [InlineData("A_CASA", "GerenciadorACasaCapa/Escola", "GerenciadorACasaCapa/escolaParticle")]
    [InlineData("Quero_Ser_Um", "GerenciadorQueroSerUmLivro/Estante", "GerenciadorQueroSerUmLivro/auraParticle")]
    [InlineData("Transforma", "GerenciadorTransforma/Arvore", "GerenciadorTransforma/leafParticle")]
    public void ATapIsIgnoredWhileTheLastOneStillPlays(string page, string tapped, string particles)
    {
        var tap = "tap " + page + "/" + tapped;
        // Both effects must be stopped 1.1 s after the first tap. A second tap at 0.5 s that
        // restarted them would leave them still running 0.6 s later.
        Play.AR("find " + page, tap, "wait 0.5", tap, "wait 0.6");
        Assert.False(Play.Get<ParticleSystem>(page + "/" + particles).isPlaying);
        Assert.False(Play.Get<Animation>(page + "/" + tapped).isPlaying);
    }

    [Theory]
    [InlineData("Abra_A_Janela")]
    [InlineData("Livro_E_Lindo")]
    [InlineData("Livro_E_Livro")]
    [InlineData("TestePagina")]
    public void EveryPageLostLetsTheCameraFocusAgain(string page)
    {
        Play.AR("find " + page, "lose " + page);
        // Cleared after the loss so that only the later tap can set it. If this page left the
        // camera's tracked flag set, the tap would request nothing and the assert would fail.
        CameraDevice.Instance.requestedFocusMode = null;
        Play.Run("tap 20 20");
        Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO, CameraDevice.Instance.requestedFocusMode);
    }

    [Fact]
    public void WithoutQCARTheTurnOffAndMaskOutBehavioursLeaveTheMeshes()
    {
        // QCARRuntimeUtilities.qcarEnabled is static, so it is restored in finally before the
        // asserts and later tests run with QCAR on even if the session throws. The scene built
        // while it was off stays for the checks.
        QCARRuntimeUtilities.qcarEnabled = false;
        try
        {
            Play.AR("wait 0.1");
        }
        finally
        {
            QCARRuntimeUtilities.qcarEnabled = true;
        }
        Assert.NotNull(Play.Get<MeshRenderer>("A_Carta"));
        Assert.NotNull(Play.Get<MeshFilter>("A_Carta"));
        Assert.NotNull(Play.Get<MeshRenderer>("Word"));
        Assert.NotNull(Play.Go("Word/Text"));
        Assert.Equal(new[] { "a", "b" }, System.Linq.Enumerable.Select(Play.Get<MeshRenderer>("MaskOut").sharedMaterials, m => m.name));
    }
}
