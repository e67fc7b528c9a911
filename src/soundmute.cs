/*
 * Keeps the global audio pause in line with a mute flag stored in PlayerPrefs under "audio1".
 * Start and every Update read the flag and apply it, pausing or resuming AudioListener and showing
 * exactly one of the two indicator objects. The two public methods write the flag and apply the
 * same state at once, and the static checkaudio mirrors whether audio is muted.
 */
using UnityEngine;




public class soundmute : MonoBehaviour
{

    public static string audio1 = "on";
    public static string audio2 = "on";

    public static bool on_off = true;


    public GameObject soundON;
    public GameObject soundOFf;

    public static bool checkaudio = false;

    void Start()
    {
        // Any stored value other than "off", including an absent key, leaves sound on.
        audio2 = PlayerPrefs.GetString("audio1");
        
        if (audio2 == "off")
        {
            AudioListener.pause = true;
            checkaudio = true;
            soundON.SetActive(false);
            soundOFf.SetActive(true);

            print("off");
        }
        else
        {
            AudioListener.pause = false;
            soundON.SetActive(true);
            checkaudio = false;
            soundOFf.SetActive(false);
            print(audio2);

        }
    }

    void Update()
    {
        
        // Reading the flag every frame picks up a change to the stored value by the next frame.
        audio2 = PlayerPrefs.GetString("audio1");

        if (audio2 == "off")
        {
            AudioListener.pause = true;
            checkaudio = true;
            soundON.SetActive(false);
            soundOFf.SetActive(true);

            print("off");
        }
        else
        {
            AudioListener.pause = false;
            soundON.SetActive(true);
            checkaudio = false;
            soundOFf.SetActive(false);
            print(audio2);
        }
    }
    public void audiolistenerMUTe()
    {

      
        AudioListener.pause = true;
        soundON.SetActive(false);
        soundOFf.SetActive(true);
  
        PlayerPrefs.SetString("audio1", "off");
        checkaudio = true;
    }
    public void audiolistenerON()
    {

       
            AudioListener.pause = false;
            soundON.SetActive(true);
            soundOFf.SetActive(false);
           
            PlayerPrefs.SetString("audio1", "on");
            checkaudio = false;
          
        
    }
}
