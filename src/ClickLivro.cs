/*
 * Clicking this object's collider activates every book in livros and launches it with random
 * upward and sideways impulses; four seconds later the books stop, snap back to their parent and
 * hide.
 */
using UnityEngine;

public class ClickLivro : MonoBehaviour {
   
    /// <summary>
    /// Each entry needs a Rigidbody, since both the launch and the reset use it.
    /// </summary>
    public System.Collections.Generic.List<GameObject> livros;
    Vector3 torque;
   
   
    // Use this for initialization
    void Start () {
       
       
    }
   
    // Update is called once per frame
    void Update () {
    }
   
    void OnMouseDown()
    {
        Debug.Log("Clicou!");
        for(int i = 0; i < livros.Count; i++)
        {
            livros[i].SetActive(true);
            livros[i].rigidbody.AddForce(Vector3.up * Random.Range(0.2f, 1.0f), ForceMode.Impulse);
            // The left and right pushes are each 0.2 to 0.5, so the net sideways impulse ends up
            // between -0.3 and 0.3.
            livros[i].rigidbody.AddForce(Vector3.left * Random.Range(0.2f, 0.5f), ForceMode.Impulse);
            livros[i].rigidbody.AddForce(Vector3.right * Random.Range(0.2f, 0.5f), ForceMode.Impulse);
        }
        // Cancelling the pending call first means each click restarts the four-second countdown.
        CancelInvoke("RemoveVisibility");
        Invoke("RemoveVisibility",4.0f);
       
    }
   
    void RemoveVisibility()
    {
        for(int i = 0; i < livros.Count; i++)
        {
            // Motion is zeroed before deactivating, so the next launch starts from rest at the
            // parent's origin.
            livros[i].transform.rigidbody.velocity = Vector3.zero;
            livros[i].transform.rigidbody.angularVelocity = Vector3.zero;
            livros[i].transform.localPosition = Vector3.zero;
            livros[i].SetActive(false);
        }
    }
}
