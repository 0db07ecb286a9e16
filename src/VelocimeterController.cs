/*
 * Points the needle at, and prints, the speed of the CycleController body.
 */
using UnityEngine;
using UnityEngine.UI;

public class VelocimeterController : MonoBehaviour {

    public GameObject needle;
    public float offSetAngle=120;
    
    
   // velocimeterOffset 120º
    void Update () {
        // The needle sweeps 240 degrees from the offset, so at full saved speed it reaches 120 +
        // 240 = 360; the text shows magnitude times five.
        needle.transform.localEulerAngles = new Vector3(0, 0, offSetAngle + (FindObjectOfType<CycleController>().gameObject.GetComponent<Rigidbody2D>().velocity.magnitude / FindObjectOfType<CycleController>().maxSpeedSaved) * 240);
        GetComponent<Text>().text = ""+(int)((FindObjectOfType<CycleController>().gameObject.GetComponent<Rigidbody2D>().velocity.magnitude * 5));
    }
}
