using UnityEngine;

/// <summary>
/// Eases this transform toward the target each frame, optionally also matching scale and z
/// rotation.
/// </summary>
public class SmoothMovement : MonoBehaviour {

    public Transform target;
    public bool scale;
    public float Speed = 1;
    //position
    public float scaleSpeed = 5;//jak posuwa sie sprawol do innego sprawola bez scale trzeba ustawic na 0.2 wtedy rowniez po x znika odmierzanie
    public bool rotate;
    //rotate
    public float rotateSpeed = 1;

    void Update ()
    {

        if ((target.position - transform.position).sqrMagnitude > 1)
        {
            // Step grows with distance, so the approach slows as it closes: at 10 units with Speed
            // 1 it moves about 30 units per second.
            transform.position = Vector3.MoveTowards(transform.position, target.position, Speed * Time.deltaTime * 30 * ((target.position - transform.position).magnitude / 10));
        }
        else
        {
            // Within one unit (squared distance 1) it snaps, so the slowing approach still ends.
            transform.position = target.position;
        }
        if (scale)
        {
            // Only the y gap sets the rate; x follows y and z is never changed.
            var animationSpeed = scaleSpeed * Mathf.Abs(transform.localScale.y - target.localScale.y) * Time.deltaTime;
            if (transform.localScale.y < target.localScale.y)
            {
                transform.localScale += new Vector3(animationSpeed, animationSpeed, 0);
            }
            if (transform.localScale.y > target.localScale.y)
            {
                transform.localScale -= new Vector3(animationSpeed, animationSpeed, 0);
            }
        }

        if (rotate)
        {
            // The z angle gap in degrees, taken the short way round, sets the step and its direction.
            var angleGap = Mathf.DeltaAngle(transform.eulerAngles.z, target.eulerAngles.z);
            var animationSpeed = rotateSpeed * Mathf.Abs(angleGap) * Time.deltaTime;
            if (angleGap > 0)
            {
                transform.Rotate(new Vector3(0,0,animationSpeed));
            }
            if (angleGap < 0)
            {
                transform.Rotate(new Vector3(0, 0, -animationSpeed));
            }
        }
    }
}
