/*
 * Plays one full-screen splash movie, chosen by the first true flag in the order listed, and then
 * loads build scene 1. If every flag is false, it loads the scene at once. Any input cancels the
 * movie.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
 
public class SplashVideo : MonoBehaviour
{
    public bool vitalSplash = false;
    public bool pelderixSplash = false;
    public bool titanSplash = false;
    public bool whiplashSplash = false;
    public bool bribeVelSplash = false;
 
    void Start()
    {
        if(vitalSplash)
        {
            // On handheld platforms Unity pauses while this movie plays, so the scene load below
            // waits until the movie ends or is cancelled.
            Handheld.PlayFullScreenMovie("Vital.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        else if (pelderixSplash)
        {
            Handheld.PlayFullScreenMovie("PELDERIX.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        else if (titanSplash)
        {
            Handheld.PlayFullScreenMovie("Titan.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        else if (whiplashSplash)
        {
            Handheld.PlayFullScreenMovie("Whiplash.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        else if (bribeVelSplash)
        {
            Handheld.PlayFullScreenMovie("BRAVAREN.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        // Loads by build index, so the scene order in the build settings decides what follows the
        // splash.
        SceneManager.LoadScene(1);
    }
}
