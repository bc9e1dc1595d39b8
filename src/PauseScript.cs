using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class PauseScript : MonoBehaviour
{
    
    //On crée des variables pour les panels de pause
    public GameObject menuPause;
    public GameObject Camera;
    public GameObject PanelGame;
    public GameObject PanelFin;
    public BallTriggers ballTriggers;
    public GameObject help;
    public GameObject MoreHelp;
    public Loader loader;
    public GameObject SFX1;
    public GameObject SFX2;
    public GameObject SFX3;
    
    public void Start()
    {
        // Runs at Start, before any pause button can call ZPlayerPrefs.SetInt.
        ZPlayerPrefs.Initialize("PREFS_PASSWORD","PREFS_SALT");
    }
    //On désactive le panel du jeu et on active le panel du menu pause dans la hierarchie
    public void MenuPauseDesactivate()
    {
       
            // timeScale 0 freezes physics and scaled time; audio ignores it, so the three SFX
            // sources are paused by hand.
            Time.timeScale = 0;
            PanelGame.SetActive(false);
            menuPause.SetActive(true);
            Camera.GetComponent<BallCamera>().enabled = false;
        print("OK");
            SFX1.GetComponent<AudioSource>().Pause();
            SFX2.GetComponent<AudioSource>().Pause();
            SFX3.GetComponent<AudioSource>().Pause();

    }
    public void Update()
    {
        // Si le jeu est en cours et que l'on appuie sur échap: on appelle le menu pause
        if (PanelGame.activeSelf && Input.GetKeyUp(KeyCode.Escape) )
        {
            
            MenuPauseDesactivate();
        }
        // Si le menu pause est activé et que l'on reappuie sur echap: on retourne au menu
        else if (menuPause.activeSelf && Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape pressed again while paused goes to the main menu rather than resuming.
            RetourMenu();
        }
    }
    //Fonction pour réactiver le gameManager et désactiver le menu pause
    public void MenuPauseActivate()
    {
        Time.timeScale = 1;
        PanelGame.SetActive(true);
        menuPause.SetActive(false);
        Camera.GetComponent<BallCamera>().enabled = true;
        SFX1.GetComponent<AudioSource>().UnPause();
        SFX2.GetComponent<AudioSource>().UnPause();
        SFX3.GetComponent<AudioSource>().UnPause();
    }

    //je crée des fonctions pour les boutons de mon menu pause
    public void Reload()
    {
        
        //recommencer le niveau: on recharge la scène
        if (!PanelFin.activeSelf)
        {
            // Saves money minus sceneMoney, e.g. 12 - 5 = 7, so this scene's coins are dropped;
            // skipped when PanelFin is showing.
            ZPlayerPrefs.SetInt("numberCoins", ballTriggers.money - ballTriggers.sceneMoney);
        }
        loader.LoadLevel(SceneManager.GetActiveScene().buildIndex);
        //On reactive le game manager et on desactive le menu pause
        Time.timeScale = 1;
        PanelGame.SetActive(true);
        menuPause.SetActive(false);
        Camera.GetComponent<BallCamera>().enabled = true;
    }

    public void RetourMenu()
    {
       //retour au menu: on charge le menu
        
        if (gameObject.CompareTag("pauseGame"))
        {
            ZPlayerPrefs.SetInt("numberCoins", ballTriggers.money - ballTriggers.sceneMoney);

        }
        
        loader.LoadLevel(0);
        Time.timeScale = 1;
        PanelGame.SetActive(true);
        menuPause.SetActive(false);
        Camera.GetComponent<BallCamera>().enabled = true;

    }

    public void NextLevel()
    {
        // Assumes the next level sits right after this scene in build order.
        loader.LoadLevel(SceneManager.GetActiveScene().buildIndex + 1);
        Time.timeScale = 1;
        PanelGame.SetActive(true);
        menuPause.SetActive(false);
        Camera.GetComponent<BallCamera>().enabled = true;
    }

    public void Help()
    {
        help.SetActive(true);
    }
    public void UnHelp()
    {
        help.SetActive(false);
    }
    public void moreHelp()
    {
        MoreHelp.SetActive(true);
        help.SetActive(false);
    }

    public void LanguageUK()
    {
        // Opens the help file, then quits the whole application.
        Application.OpenURL("file:HELP\\English");
        MoreHelp.SetActive(false);
        Application.Quit();
    }
    public void LanguageFR()
    {
        Application.OpenURL("file:HELP\\Français");
        MoreHelp.SetActive(false);
        Application.Quit();
    }

    public void Cancel()
    {
        MoreHelp.SetActive(false);
    }
}
