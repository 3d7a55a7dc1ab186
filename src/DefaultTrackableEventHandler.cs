/*
 * Connects Vuforia tracking events to the scene. On Start it registers itself with the
 * TrackableBehaviour on the same object, and it reduces each status change to either found or
 * lost. Found enables every renderer and collider under the object, and lost disables them. Then,
 * keyed on the trackable's name, it finds a page manager object by tag, sends it TrackFound or
 * TrackLost by message, and sets the main camera's FocusManager to tracked or not. Names with no
 * case only get the renderer and collider toggle and the log line.
 */
using UnityEngine;

/// <summary>
/// A custom handler that implements the ITrackableEventHandler interface.
/// </summary>
public class DefaultTrackableEventHandler : MonoBehaviour,
                                            ITrackableEventHandler
{
    #region PRIVATE_MEMBER_VARIABLES
 
    /// <summary>
    /// Stays null when the object has no TrackableBehaviour; in that case nothing is registered and
    /// no tracking callbacks arrive.
    /// </summary>
    private TrackableBehaviour mTrackableBehaviour;
 
    #endregion // PRIVATE_MEMBER_VARIABLES
 
 
    #region UNITY_MONOBEHAVIOUR_METHODS
 
    void Start()
    {
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            // Registration is what makes the tracker call OnTrackableStateChanged; without it this
            // handler never reacts.
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }
 
    #endregion // UNITY_MONOBEHAVIOUR_METHODS
 
 
    #region PUBLIC_METHODS
 
    /// <summary>
    /// Only newStatus decides the branch and previousStatus is ignored, so lost handling also runs
    /// on a change between two non-tracked states.
    /// </summary>
    public void OnTrackableStateChanged(
                                    TrackableBehaviour.Status previousStatus,
                                    TrackableBehaviour.Status newStatus)
    {
        // DETECTED, TRACKED and EXTENDED_TRACKED all count as found; every other status is handled
        // as lost.
        if(newStatus == TrackableBehaviour.Status.DETECTED || 
           newStatus == TrackableBehaviour.Status.TRACKED || 
           newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
        {
            OnTrackingFound();
        }
        else
        {
            OnTrackingLost();
        }
    }
 
    #endregion // PUBLIC_METHODS
 
 
    #region PRIVATE_METHODS
    
 
    /// <summary>
    /// Turns the target's content on and then hands over to that page's manager, so the manager's
    /// TrackFound runs with renderers and colliders already enabled.
    /// </summary>
    private void OnTrackingFound()
    {
        // Passing true also collects components on inactive child objects, so their components get
        // enabled too, though those objects themselves stay inactive.
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
 
        // Enable rendering:
        foreach (Renderer component in rendererComponents)
            component.enabled = true;
 
        // Enable colliders:
        foreach (Collider component in colliderComponents)
            component.enabled = true;
 
        // Logged before the switch, so it still appears even if a tag lookup below throws.
        Debug.Log ("Trackable " + mTrackableBehaviour.TrackableName + " found");
 
        // Each case needs a scene object with the given tag: FindGameObjectWithTag returns null
        // otherwise, and SendMessage then throws. SendMessage calls a method of that name on every
        // script of the tagged object and logs an error if none has one.
        switch(mTrackableBehaviour.TrackableName)
        {
            // Trackable names and tags are linked only by this table, so renaming either in the
            // scene or the target database means editing the matching case here and in
            // OnTrackingLost.
            case "Arca_Dos_livros":
            {
                GameObject.FindGameObjectWithTag("GerenciadorArcaDosLivrosCapa").SendMessage("TrackFound");
                // Camera.main must find a camera tagged MainCamera that carries a FocusManager, or
                // this line throws.
                Camera.main.GetComponent<FocusManager>().setTracked(true);
                break;
            }
            case "TestePagina":
            {
                GameObject.FindGameObjectWithTag("GerenciadorTestePagina").SendMessage("TrackFound");
                Camera.main.GetComponent<FocusManager>().setTracked(true);
                break;
            }
            case "Abra_A_Janela":
            {
                GameObject.FindGameObjectWithTag("GerenciadorAbraAJanela9").SendMessage("TrackFound");
                Camera.main.GetComponent<FocusManager>().setTracked(true);
                break;
            }
            case "Livro_E_Lindo":
            {
                GameObject.FindGameObjectWithTag("GerenciadorOLivroELindo2").SendMessage("TrackFound");
                Camera.main.GetComponent<FocusManager>().setTracked(true);
                break;
            }
            case "Livro_E_Livro":
            {
                GameObject.FindGameObjectWithTag("GerenciadorLivroELivro9").SendMessage("TrackFound");
                Camera.main.GetComponent<FocusManager>().setTracked(true);
                break;
            }
            case "A_Carta":
            {
                GameObject.FindGameObjectWithTag("GerenciadorACarta2").SendMessage("TrackFound");
                Camera.main.GetComponent<FocusManager>().setTracked(true);
                break;
            }
            case "E_Preciso_Ler":
            {
                GameObject.FindGameObjectWithTag("GerenciadorEPrecisoLer2").SendMessage("TrackFound");
                Camera.main.GetComponent<FocusManager>().setTracked(true);
                break;
            }
            case "Livrem_Os_Livros":
            {
                GameObject.FindGameObjectWithTag("GerenciadorLivremOsLivros9").SendMessage("TrackFound");
                Camera.main.GetComponent<FocusManager>().setTracked(true);
                break;
            }
			case "Quero_Ser_Um":
			{
				GameObject.FindGameObjectWithTag("GerenciadorQueroSerUmLivroCapa").SendMessage("TrackFound");
				Camera.main.GetComponent<FocusManager>().setTracked(true);
				break;
			}
			case "Transforma":
			{
				GameObject.FindGameObjectWithTag("GerenciadorTransformaCapa").SendMessage("TrackFound");
				Camera.main.GetComponent<FocusManager>().setTracked(true);
				break;
			}
			case "A_CASA":
			{
				GameObject.FindGameObjectWithTag("GerenciadorACasaDoMeuAmigoCapa").SendMessage("TrackFound");
				Camera.main.GetComponent<FocusManager>().setTracked(true);
				break;
			}
        }
    }
 
 
    /// <summary>
    /// Mirror of OnTrackingFound: it hides the same renderers and colliders, then sends TrackLost
    /// to the same managers and clears FocusManager tracking.
    /// </summary>
    private void OnTrackingLost()
    {
        // Inactive children are included again, so nothing under the target stays visible or
        // clickable once tracking drops.
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
 
        // Disable rendering:
        foreach (Renderer component in rendererComponents)
            component.enabled = false;
 
        // Disable colliders:
        foreach (Collider component in colliderComponents)
            component.enabled = false;
		
		// Each trackable name in OnTrackingFound has its case here too, so its manager receives
		// TrackLost; the same tag and FocusManager requirements apply.
		switch(mTrackableBehaviour.TrackableName)
        {
            case "Abra_A_Janela":
            {
                GameObject.FindGameObjectWithTag("GerenciadorAbraAJanela9").SendMessage("TrackLost");
                Camera.main.GetComponent<FocusManager>().setTracked(false);
                break;
            }
            case "Livro_E_Lindo":
            {
                GameObject.FindGameObjectWithTag("GerenciadorOLivroELindo2").SendMessage("TrackLost");
                Camera.main.GetComponent<FocusManager>().setTracked(false);
                break;
            }
            case "Livro_E_Livro":
            {
                GameObject.FindGameObjectWithTag("GerenciadorLivroELivro9").SendMessage("TrackLost");
                Camera.main.GetComponent<FocusManager>().setTracked(false);
                break;
            }
            // ACarta_Pagina2 and EPrecisoLer_Pagina2 reach the same tags as A_Carta and
            // E_Preciso_Ler; OnTrackingFound has no case for these two names, so for them only
            // TrackLost is ever sent.
            case "ACarta_Pagina2":
            {
                GameObject.FindGameObjectWithTag("GerenciadorACarta2").SendMessage("TrackLost");
                Camera.main.GetComponent<FocusManager>().setTracked(false);
                break;
            }
            case "EPrecisoLer_Pagina2":
            {
                GameObject.FindGameObjectWithTag("GerenciadorEPrecisoLer2").SendMessage("TrackLost");
                Camera.main.GetComponent<FocusManager>().setTracked(false);
                break;
            }
            case "Arca_Dos_livros":
            {
                GameObject.FindGameObjectWithTag("GerenciadorArcaDosLivrosCapa").SendMessage("TrackLost");
                Camera.main.GetComponent<FocusManager>().setTracked(false);
                break;
            }
            case "TestePagina":
            {
                GameObject.FindGameObjectWithTag("GerenciadorTestePagina").SendMessage("TrackLost");
                Camera.main.GetComponent<FocusManager>().setTracked(false);
                break;
            }
            case "A_Carta":
            {
                GameObject.FindGameObjectWithTag("GerenciadorACarta2").SendMessage("TrackLost");
                Camera.main.GetComponent<FocusManager>().setTracked(false);
                break;
            }
            case "E_Preciso_Ler":
            {
                GameObject.FindGameObjectWithTag("GerenciadorEPrecisoLer2").SendMessage("TrackLost");
                Camera.main.GetComponent<FocusManager>().setTracked(false);
                break;
            }
            case "Livrem_Os_Livros":
            {
                GameObject.FindGameObjectWithTag("GerenciadorLivremOsLivros9").SendMessage("TrackLost");
                Camera.main.GetComponent<FocusManager>().setTracked(false);
                break;
            }
			case "Quero_Ser_Um":
			{
				GameObject.FindGameObjectWithTag("GerenciadorQueroSerUmLivroCapa").SendMessage("TrackLost");
				Camera.main.GetComponent<FocusManager>().setTracked(false);
				break;
			}
			case "Transforma":
			{
				GameObject.FindGameObjectWithTag("GerenciadorTransformaCapa").SendMessage("TrackLost");
				Camera.main.GetComponent<FocusManager>().setTracked(false);
				break;
			}
			case "A_CASA":
			{
				GameObject.FindGameObjectWithTag("GerenciadorACasaDoMeuAmigoCapa").SendMessage("TrackLost");
				Camera.main.GetComponent<FocusManager>().setTracked(false);
				break;
			}
			
        }
        
        // Logged after the switch, so this line is skipped if a tag lookup in the switch throws.
        Debug.Log ("Trackable " + mTrackableBehaviour.TrackableName + " lost");
    } 
    #endregion // PRIVATE_METHODS
}
