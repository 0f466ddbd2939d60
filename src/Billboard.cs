/*
 * Turns the object to face the main camera every LateUpdate and scales it by depth, times size, to
 * hold a roughly constant on-screen size.
 */
using UnityEngine;

public class Billboard : MonoBehaviour
{
    private Camera cam;
    public float size = 1;

    void Start()
    {
        cam = Camera.main;
    }

    void LateUpdate()
    {
        if (cam == null)
        {
            cam = Camera.main;
        }
        transform.LookAt(cam.transform, cam.transform.up);
        transform.localScale = Vector3.one * CalculateGizmoScale(transform.position) * size;
        Vector3 angles = transform.localRotation.eulerAngles;
        transform.localRotation = Quaternion.Euler(angles);
    }

    private float CalculateGizmoScale(Vector3 pos)
    {
        float distance = Vector3.Dot(pos - cam.transform.position, cam.transform.forward);
        var width = cam.pixelWidth;
        var height = cam.pixelHeight;
        var frustumSize = Mathf.Sqrt(width * width + height * height) * Mathf.Tan(cam.fieldOfView * Mathf.Deg2Rad);
        // Depth along the view axis is divided by the screen diagonal times tan(fov), then times
        // 100: a 1000-pixel diagonal at 60° gives about 1732, so depth 17.32 yields scale 1; the
        // floor keeps scale positive behind the camera.
        return Mathf.Max(0.0001f, distance / frustumSize * 100f);
    }
}
