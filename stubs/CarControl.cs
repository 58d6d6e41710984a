// Stand-in for the vehicle physics package's CarControl: a plain kinematic car. Gear speeds it up,
// brake slows it, steer turns it while it moves; its Rigidbody's velocity shows the speed.
using UnityEngine;

public class CarControl : MonoBehaviour
{
    public float steerInput, brakeInput, gearInput;
    public float acceleration = 4f, braking = 10f, topSpeed = 20f, turnRate = 60f;

    void Update()
    {
        var body = rigidbody;
        float speed = body.velocity.magnitude;
        speed += (gearInput * acceleration - brakeInput * braking) * Time.deltaTime;
        speed = Mathf.Clamp(speed, 0, topSpeed);
        if (speed > 0) transform.Rotate(new Vector3(0, Mathf.Clamp(steerInput, -1, 1) * turnRate * Time.deltaTime, 0));
        body.velocity = transform.forward * speed;
        transform.position = transform.position + body.velocity * Time.deltaTime;
    }
}
