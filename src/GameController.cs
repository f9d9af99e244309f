/*
 * Runs the game clock, the chaos meter and the fury state that Asistente and Gandalf write into,
 * updates the HUD, and switches to the Win or End scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    public bool FuryActive;
    public int FuryCont;
    public Slider ChaosBar;
    public float ChaosCont;

    public float PartyTime;
    public Text PartyDay;
    public Text PointsText;
    public int TotalPoints;
    // Start is called before the first frame update
    void Start()
    {
        ChaosBar.value = 0;
        PartyDay.text = "Dia 1 de party";
    }

    // Update is called once per frame
    void Update()
    {
        PointsText.text = "Puntos: " + TotalPoints;
        // Points are saved every frame so the final screen can read them whichever scene loads
        // next.
        PlayerPrefs.SetInt("Points", TotalPoints);
        PartyTime += Time.deltaTime;

        // After 150 s the player wins; below that, each 25 s step advances the day text, checked
        // from the highest threshold down.
        if (PartyTime > 150)
        {
            PlayerPrefs.SetInt("Points", TotalPoints);
            SceneManager.LoadScene("Win");
        }
        else if(PartyTime > 100)
        {
            PartyDay.text = "Dia 5 de party";
        }
        else if (PartyTime > 75)
        {
            PartyDay.text = "Dia 4 de party";
        }
        else if (PartyTime > 50)
        {
            PartyDay.text = "Dia 3 de party";
        }
        else if (PartyTime > 25)
        {
            PartyDay.text = "Dia 2 de party";
        }


        ChaosBar.value = ChaosCont;

        // This class never clears FuryActive; Gandalf.KeepCalm does.
        if (FuryCont > 3)
        {
            FuryActive = true;
        }

        if (ChaosCont >= 100)
        {
            SceneManager.LoadScene("End");
        }

        if (FuryActive)
        {
            // Fury adds 3 chaos per second on top of any problem, so from 40 chaos, fury alone
            // reaches 100 in 20 s.
            ChaosCont += Time.deltaTime * 3;
        }
    }

}
