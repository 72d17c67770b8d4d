/*
 * On Escape, restores normal time scale and loads screen_to_load, or quits when the name is empty.
 */
using UnityEngine;

public class back_action : MonoBehaviour {

   public string screen_to_load = "main_menu";

   void Update () {
      if (Input.GetKeyDown(KeyCode.Escape)) {
         // Undoes any pause so the next scene runs.
         Time.timeScale = 1;

         if (screen_to_load == string.Empty)
            Application.Quit();
         else
            Application.LoadLevel(screen_to_load);
      }
   }
}
