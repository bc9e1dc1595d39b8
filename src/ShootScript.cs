/*
 * Fires the ball along the main camera's facing with a force taken from the slider, and counts
 * down the remaining shots. A shot blocks further firing through tirEnCours until BlocageSlider
 * locks the slider 0.2 s later. Update re-enables the slider and arrows once the ball has nearly
 * stopped and shots remain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShootScript : MonoBehaviour
{
    public GameObject balle;
    public int nbreDeTirsRestants = 7;
    public Text texteNbCoupRestants;
    public int puissanceDeTir = 1000;
    public Text textePuissance;
    public Slider slider;
    public int multiplicateurPuissTir = 20;
    public AudioClip sonDeTir;
    public float vtsMaxDeTir = 0.2f;
    public GameObject flechesDeTir;
    bool tirEnCours;

    void Start()
    {
        texteNbCoupRestants = texteNbCoupRestants.GetComponent<Text>();
        textePuissance = textePuissance.GetComponent<Text>();
    }
    public void tir()
    {
        if (slider.interactable && !tirEnCours)
        {
            // The slider value is truncated, then multiplied: a value of 50 with the default
            // multiplier of 20 gives a force of 1000.
            puissanceDeTir = ((int)slider.value * multiplicateurPuissTir);
            balle.GetComponent<AudioSource>().PlayOneShot(sonDeTir);
            nbreDeTirsRestants--;
            balle.GetComponent<Rigidbody>().AddForce(Camera.main.transform.forward * puissanceDeTir);
            texteNbCoupRestants.text = nbreDeTirsRestants.ToString();
            slider.value = 0;
            tirEnCours = true;
            // The coroutine is started by name, so renaming BlocageSlider breaks this call.
            StartCoroutine("BlocageSlider");

        }
    }

    IEnumerator BlocageSlider()
    {
        yield return new WaitForSeconds(0.2f);
        slider.interactable = false;
        tirEnCours = false;
        flechesDeTir.SetActive(false);
    }

    void Update()
    {
        // Requiring a locked slider means this re-arms only once per stop, not every frame.
        if (balle.GetComponent<Rigidbody>().velocity.magnitude < vtsMaxDeTir && slider.interactable == false && nbreDeTirsRestants > 0) 
        { 
            slider.interactable = !slider.interactable;
            flechesDeTir.SetActive(true);
        }  
        
    }
    public void SetShotPower()
    {
        int SliderValue = (int) slider.value;
        textePuissance.text = SliderValue.ToString() + "%";
    }

}
