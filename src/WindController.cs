using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WindController : MonoBehaviour
{
    // wind power
    public static WindController instance;
    public float windStrength;
    public float windStrengthMin = -1f;
    public float windStrengthMax = 1f;
    public Text textWind;
    /// <summary>
    /// Radius of 1,234,567 makes the overlap sphere cover practically the whole scene.
    /// </summary>
    private float RadiusWindPositionTransform = 1.234567f * 1000000;
    int i;
    // Wind Position
    public GameObject windTransformPosition;
    // Wind Rotation
    public GameObject windTransformRotation;
    public GameObject GioXuoi, GioNguoc;

    // Use this for initialization
    public void Start()
    {
        // The first instance keeps the static reference; later ones still run but never replace
        // it.
        if (instance == null)
        {
            instance = this;
        }
        windStrength = 0f;
        StartCoroutine(DelayWind());
    }

    // FixedUpdate is called once per physics step, so the push does not depend on the frame rate
    void FixedUpdate()
    {

        if (windTransformPosition != null && windTransformRotation != null)
        {
            // Keeps the wind indicator aligned with this object's rotation each frame.
            windTransformRotation.transform.rotation = transform.rotation;
            // Add force on all bodies overlaping the windTransformPosition sphere(Radius = RadiusWindPositionTransform)
            Collider[] cols = Physics.OverlapSphere(windTransformPosition.transform.position, RadiusWindPositionTransform);
            for (i = 0; i < cols.Length; ++i)
            {
                if (cols[i].GetComponent<Rigidbody>() != null)
                {
                    // Cast a ray to know if the wind can touch the body
                    RaycastHit hit;
                    Vector3 direction = cols[i].transform.position - windTransformPosition.transform.position;
                    // The body is pushed only if the first thing the ray hits from the wind origin
                    // has a Rigidbody, so bodies behind static geometry stay sheltered.
                    if (Physics.Raycast(windTransformPosition.transform.position, direction, out hit))
                    {
                        if (hit.transform.GetComponent<Rigidbody>())
                        {
                            // Add force directly to the center of the body
                            cols[i].GetComponent<Rigidbody>().AddForce(windTransformPosition.transform.forward * windStrength, ForceMode.Acceleration);
                        }
                    }
                }
            }
        }
    }
    IEnumerator DelayWind()
    {
        yield return new WaitForSeconds(0.5f);
        // Range halves the limits; with the defaults strength falls in -0.5 to 0.5.
        windStrength = Random.Range(windStrengthMin / 2, windStrengthMax / 2);
        // Zero counts as headwind, so exactly one of the two indicators is always shown.
        if (windStrength > 0)
        {
            GioXuoi.SetActive(true);
            GioNguoc.SetActive(false);
        }
        else
        {
            GioXuoi.SetActive(false);
            GioNguoc.SetActive(true);
        }
        // Displayed value is four times the applied strength, so 0.5 shows as 2.
        textWind.text = "Wind: " + windStrength * 4;
        StopCoroutine(DelayWind());

    }
}
