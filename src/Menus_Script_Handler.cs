using UnityEngine;

/// <summary>
/// The menu scene's screens: the main menu, the character screen and level selection.
/// </summary>
public class Menus_Script_Handler : MonoBehaviour
{
    public static Menus_Script_Handler msh;

    public GameObject main_menu_screen;
    public GameObject[] level;

    void Awake()
    {
        msh = this;
    }

    /// <summary>
    /// Play opens the character screen until a character is chosen (MyGameConstants.PlayLevel),
    /// then level selection.
    /// </summary>
    public void playButton()
    {
        if (!MyGameConstants.PlayLevel)
        {
            main_menu_screen.SetActive(false);
            RobotSelectionHandler.rsh.gameObject.SetActive(true);
        }
        else
        {
            RobotSelectionHandler.rsh.gameObject.SetActive(false);
            RobotSelectionHandler.rsh.levelSelection.SetActive(true);
            RobotSelectionHandler.rsh.levelSelectionCam.SetActive(true);
        }
    }
}
