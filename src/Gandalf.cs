/*
 * Shows an image and swaps the background music for four seconds when KeepCalm is called, which
 * also resets fury in the GameController.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gandalf : MonoBehaviour
{
    public GameObject GandalfImg;
    public float Cont;
    public GameObject Controller;
    public GameObject NormalMusic;
    public GameObject GandalfMusic;

    // Start is called before the first frame update
    void Start()
    {
        NormalMusic.SetActive(true);
        GandalfMusic.SetActive(false);
        GandalfImg.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(GandalfImg.activeSelf)
        {
            NormalMusic.SetActive(false);
            GandalfMusic.SetActive(true);
            // The timer runs only while the image is visible and resets when it hides.
            Cont += Time.deltaTime;

            if (Cont > 4)
            {
                GandalfImg.SetActive(false);
                Cont = 0;
                NormalMusic.SetActive(true);
                GandalfMusic.SetActive(false);
            }
        }
    }

    public void KeepCalm()
    {
        GandalfImg.SetActive(true);
        // Clearing the count as well as the flag stops GameController from turning fury back on
        // the next frame.
        Controller.GetComponent<GameController>().FuryCont = 0;
        Controller.GetComponent<GameController>().FuryActive = false;
    }
}
