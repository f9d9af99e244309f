using UnityEngine;
using UnityEngine.UI;

public class PuntosPantallaFinal : MonoBehaviour
{
    public Text PointText;
    // Start is called before the first frame update
    void Start()
    {
        // Shows the score saved under "Points", or 0 if it was never set.
        PointText.text = "Tus puntos son: " + PlayerPrefs.GetInt("Points");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
