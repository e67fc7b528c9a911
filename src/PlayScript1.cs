/*
 * Runs a menu scene where the player picks one of four car colours and moves to other scenes. The
 * choice is stored in PlayerPrefs under "Car" and copied into the static selected_car. Start reads
 * that copy, each select method refreshes it, and Update re-applies it every frame by activating
 * exactly one car object, with yellow as the fallback. Escape opens a quit panel and sets
 * Time.timeScale to 0, and No, yes or main set it back to 1.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
[Serializable]
public class PlayScript1 : MonoBehaviour
{
    public static float levels;
    public static float level;
    public GameObject hidebutton;
    public GameObject loading1;
    public GameObject quitpanel;
    public static int backoption = 1;
    [FormerlySerializedAs("ri")]
    public GameObject RedCarObject;
    [FormerlySerializedAs("yi")]
    public GameObject YellowCarObject;
    [FormerlySerializedAs("wi")]
    public GameObject WhiteCarObject;
    [FormerlySerializedAs("bi")]
    public GameObject BlackCarObject;
    /// <summary>
    /// Typed as object, so the checks below go through the static object.Equals, which compares the
    /// stored string by value against each colour literal.
    /// </summary>
    public static object selected_car;
    public GameObject hidearrow;
    /// <summary>
    /// Shows the arrow and button, hides the quit panel and displays the car saved in an earlier
    /// session.
    /// </summary>
    public void Start()
    {
        hidearrow.SetActive(true);
        slider.rev = 1;
        // A missing key matches none of the four colour literals, so it takes the yellow fallback
        // branch.
        selected_car = PlayerPrefs.GetString("Car");
        if (Equals(selected_car, "yellow"))
        {
            YellowCarObject.SetActive(true);
            BlackCarObject.SetActive(false);
            RedCarObject.SetActive(false);
            WhiteCarObject.SetActive(false);
        }
        else
        {
            if (Equals(selected_car, "red"))
            {
                YellowCarObject.SetActive(false);
                BlackCarObject.SetActive(false);
                RedCarObject.SetActive(true);
                WhiteCarObject.SetActive(false);
            }
            else
            {
                if (Equals(selected_car, "black"))
                {
                    YellowCarObject.SetActive(false);
                    BlackCarObject.SetActive(true);
                    RedCarObject.SetActive(false);
                    WhiteCarObject.SetActive(false);
                }
                else
                {
                    if (Equals(selected_car, "white"))
                    {
                        YellowCarObject.SetActive(false);
                        BlackCarObject.SetActive(false);
                        RedCarObject.SetActive(false);
                        WhiteCarObject.SetActive(true);
                    }
                    else
                    {
                        YellowCarObject.SetActive(true);
                        BlackCarObject.SetActive(false);
                        RedCarObject.SetActive(false);
                        WhiteCarObject.SetActive(false);
                    }
                }
            }
        }
        hidebutton.SetActive(true);
        quitpanel.SetActive(false);
    }
    /// <summary>
    /// Repeats Start's selection every frame, so a call to a select method shows the new car on the
    /// next Update with no other code.
    /// </summary>
    public void Update()
    {
        // Only pauses audio; nothing in this class sets AudioListener.pause back to false.
        if (soundmute.checkaudio == true)
            AudioListener.pause = true;
        if (Equals(selected_car, "yellow"))
        {
            YellowCarObject.SetActive(true);
            BlackCarObject.SetActive(false);
            RedCarObject.SetActive(false);
            WhiteCarObject.SetActive(false);
        }
        else
        {
            if (Equals(selected_car, "red"))
            {
                YellowCarObject.SetActive(false);
                BlackCarObject.SetActive(false);
                RedCarObject.SetActive(true);
                WhiteCarObject.SetActive(false);
            }
            else
            {
                if (Equals(selected_car, "black"))
                {
                    YellowCarObject.SetActive(false);
                    BlackCarObject.SetActive(true);
                    RedCarObject.SetActive(false);
                    WhiteCarObject.SetActive(false);
                }
                else
                {
                    if (Equals(selected_car, "white"))
                    {
                        YellowCarObject.SetActive(false);
                        BlackCarObject.SetActive(false);
                        RedCarObject.SetActive(false);
                        WhiteCarObject.SetActive(true);
                    }
                    else
                    {
                        YellowCarObject.SetActive(true);
                        BlackCarObject.SetActive(false);
                        RedCarObject.SetActive(false);
                        WhiteCarObject.SetActive(false);
                    }
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            quitpanel.SetActive(true);
            hidebutton.SetActive(false);
            hidearrow.SetActive(false);
            // With the scale at 0, Time.deltaTime becomes 0, so deltaTime-based counters such as
            // DestroyTimer stop until No, yes or main restores a scale of 1.
            Time.timeScale = 0;
        }
    }
    /// <summary>
    /// Each select method writes the colour through savecar and reads it back, so selected_car
    /// always matches the stored preference.
    /// </summary>
    public void selectyellow()
    {
        savecar("yellow");
        selected_car = PlayerPrefs.GetString("Car");
    }
    public void selectred()
    {
        savecar("red");
        selected_car = PlayerPrefs.GetString("Car");
    }
    public void selectblack()
    {
        savecar("black");
        selected_car = PlayerPrefs.GetString("Car");
    }
    public void selectwhite()
    {
        savecar("white");
        selected_car = PlayerPrefs.GetString("Car");
    }
    /// <summary>
    /// PlayerPrefs keeps the value across sessions, which is how Start restores it later; print
    /// only logs the name.
    /// </summary>
    public void savecar(string car)
    {
        PlayerPrefs.SetString("Car", car);
        print(car);
    }
    /// <summary>
    /// collision.hide is set to false before every scene change or quit here, as in main, Help and
    /// Exit.
    /// </summary>
    public void select_car()
    {
        collision.hide = false;
        Application.LoadLevel("select car");
    }
    public void world11()
    {
        Application.LoadLevel("World1");
    }
    public void yes()
    {
        Application.Quit();
        hidebutton.SetActive(true);
        Time.timeScale = 1;
    }
    /// <summary>
    /// Reverses the Escape handling in Update: hides the panel, shows the button and arrow again
    /// and resumes time.
    /// </summary>
    public void No()
    {
        quitpanel.SetActive(false);
        hidebutton.SetActive(true);
        hidearrow.SetActive(true);
        Time.timeScale = 1;
    }
    public void main()
    {
        // Time.timeScale is global and carries into the loaded scene, so it is reset to 1 before
        // leaving a possibly paused state.
        Time.timeScale = 1;
        collision.hide = false;
        Application.LoadLevel("main menu");
    }
    public void Help()
    {
        collision.hide = false;
        Application.LoadLevel("help menu");
    }
    public void Exit()
    {
        collision.hide = false;
        Application.Quit();
    }
}
