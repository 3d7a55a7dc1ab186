/*
 * Shows img1, swaps to img2 after tempoPassar seconds, then after the same time again shows img3
 * and loads levelToLoad; with the default of 4 this takes about 8 seconds in all.
 */
using UnityEngine;

public class splashScreen : MonoBehaviour {

    float timer = 0;
    public string levelToLoad;

    public float tempoPassar = 4f;

    public GameObject img1;
    public GameObject img2;
    public GameObject img3;

    bool last = false;

    bool acabou = false;
	// Use this for initialization
	void Start () {
        if (!img1.activeSelf)
            img1.SetActive(true);
        if (img2.activeSelf)
            img2.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;

        if (timer >= tempoPassar && !last)
        {
            last = true;
            // Resetting the timer makes the second stage wait a full tempoPassar of its own.
            timer = 0;
            if (img1.activeSelf)
                img1.SetActive(false);
            if (!img2.activeSelf)
                img2.SetActive(true);

            print("1");
        }
        else if (timer >= tempoPassar && last && !acabou)
        {
            print("3");
            if (img2.activeSelf)
                img2.SetActive(false);
            if (!img3.activeSelf)
                img3.SetActive(true);
            // This branch repeats every frame until the level change takes place, since nothing in
            // it resets the timer or sets acabou.
            Application.LoadLevel(levelToLoad);
        }
        else if (timer >= tempoPassar && acabou)
        {
            Application.LoadLevel(levelToLoad);
        }
	}
}
