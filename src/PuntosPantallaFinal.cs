using UnityEngine;
using UnityEngine.UI;

public class PuntosPantallaFinal : MonoBehaviour
{
    public Text PointText;
    // Start is called before the first frame update
    void Start()
    {
        int valor;
        valor = PlayerPrefs.GetInt("Points");
        PointText.text = "Tus puntos son: " + valor;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
