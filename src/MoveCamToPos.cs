/*
 * Eases this object toward camPos's position and rotation each frame, closing speed times
 * deltaTime of the remaining gap.
 */
using UnityEngine;

public class MoveCamToPos : MonoBehaviour
{
    public Transform camPos;
    public float speed;
    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, camPos.position, speed * Time.deltaTime);
        transform.rotation = Quaternion.Lerp(transform.rotation, camPos.rotation, speed * Time.deltaTime);
    }
}
