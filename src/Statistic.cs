/*
 * Each frame, sets the x scale of the speed and power bars to fixed values for the selected shop
 * object, so the bars show its stats. Only selections 1 to 4 are handled; for any other value the
 * bars keep their last scale.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Statistic : MonoBehaviour {

    public GameObject speed;
    public GameObject power;

    void Update() {
        // Object 1 gets speed 0.5 and power 0.3; the bars grow for each higher object, up to 0.64
        // and 0.7 for object 4.
        if (Shop.player_object == 1) {
            // localScale is a struct, so it is read, changed and assigned back.
            var scale = speed.transform.localScale;
            scale.x = 0.5f;
            speed.transform.localScale = scale;
        }
        if (Shop.player_object == 1) {
            var scale = power.transform.localScale;
            scale.x = 0.3f;
            power.transform.localScale = scale;
        }
        if (Shop.player_object == 2) {
            var scale = speed.transform.localScale;
            scale.x = 0.52f;
            speed.transform.localScale = scale;
        }
        if (Shop.player_object == 2) {
            var scale = power.transform.localScale;
            scale.x = 0.34f;
            power.transform.localScale = scale;
        }
        if (Shop.player_object == 3) {
            var scale = speed.transform.localScale;
            scale.x = 0.56f;
            speed.transform.localScale = scale;
        }
        if (Shop.player_object == 3) {
            var scale = power.transform.localScale;
            scale.x = 0.55f;
            power.transform.localScale = scale;
        }
        if (Shop.player_object == 4) {
            var scale = speed.transform.localScale;
            scale.x = 0.64f;
            speed.transform.localScale = scale;
        }
        if (Shop.player_object == 4) {
            var scale = power.transform.localScale;
            scale.x = 0.7f;
            power.transform.localScale = scale;
        }
    }
}
