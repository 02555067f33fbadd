/*
 * Lets the car decelerate on its own while neither pedal button is pressed, and dims two tagged
 * lights on each physics step of coasting.
 */
using UnityEngine;

public class Repos : MonoBehaviour {

    private GameObject getPanel;
    private PlayerController getPlayC;

    private string nameSprite;
    private GameObject accel;
    private GameObject frei;
    
    public GameObject lightR;
    public GameObject lightL;
    private GameObject[] lights;

	// Use this for initialization
	void Start () {
        // The state strings read here are overwritten in FixedUpdate before use; Start only has to
        // cache both button objects.
        accel = GameObject.FindWithTag("accel");
        nameSprite = accel.GetComponent<UIButton>().state.ToString();

        frei = GameObject.FindWithTag("freinage");

        nameSprite = frei.GetComponent<UIButton>().state.ToString();

	}

    void FixedUpdate()
    {
        // Read again each step: while either pedal is pressed the car does not decelerate.
        nameSprite = accel.GetComponent<UIButton>().state.ToString();
        if (nameSprite != "Pressed")
        {
            nameSprite = frei.GetComponent<UIButton>().state.ToString();
        }
        if (nameSprite != "Pressed")
        {
            // si il ny a pas de playercontroller on lui donne
            if (getPlayC == null)
            {
                // On the first coasting step only the reference is stored; Deceleration begins
                // from the next step.
                getPlayC = PlayerController.instance;
            }

            else
            {
                getPlayC.Deceleration();
            }



            // The first pass only collects the lights, so no dimming happens that step. Needs at
            // least four objects tagged LightArP. Indices 2 and 3 lose 0.4 per step whatever the
            // sign of lights[0]'s intensity, which is 20 per second at the default 0.02 s fixed
            // step.
            if(lights == null){
                lights = GameObject.FindGameObjectsWithTag("LightArP");
            }

            else if(lights[0].GetComponent<Light>().intensity >= 0){
                lights[2].GetComponent<Light>().intensity -= 0.4f;
                lights[3].GetComponent<Light>().intensity -= 0.4f;
            }

            else if(lights[0].GetComponent<Light>().intensity < 0){
                lights[2].GetComponent<Light>().intensity -= 0.4f;
                lights[3].GetComponent<Light>().intensity -= 0.4f;
            }
        }

    }
}
