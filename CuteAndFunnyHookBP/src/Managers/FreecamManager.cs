/*
 * While freecam is on, I/J/K/L move the main camera forward, left, back and right at FreecamSpeed units
 * a second, and holding the right mouse button turns it with the mouse.
 */
using UnityEngine;

namespace CuteAndFunnyHookBP.Managers
{
    class FreecamManager
    {
        public void Update()
        {
            Camera camera = Camera.main;
            if (!Hook.Instance.Settings.Freecam.Value || camera == null) return;

            Transform transform = camera.transform;
            float step = Hook.Instance.Settings.FreecamSpeed.Value * Time.deltaTime;
            if (Input.GetKey(KeyCode.I)) transform.position += transform.forward * step;
            if (Input.GetKey(KeyCode.K)) transform.position -= transform.forward * step;
            if (Input.GetKey(KeyCode.J)) transform.position -= transform.right * step;
            if (Input.GetKey(KeyCode.L)) transform.position += transform.right * step;

            if (Input.GetMouseButton(1))
            {
                transform.eulerAngles += new Vector3(-Input.GetAxis("Mouse Y"), Input.GetAxis("Mouse X"), 0);
            }
        }
    }
}
