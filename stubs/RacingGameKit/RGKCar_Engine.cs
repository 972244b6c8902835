// Stand-in for Racing Game Kit's car engine: the plain part of a car's work, not the kit's physics.
// The car's motion lives in its Rigidbody's velocity, along the way it faces.
using UnityEngine;

namespace RacingGameKit.RGKCar
{
    public class RGKCar_Engine : MonoBehaviour
    {
        public float throttle;
        public float brake;
        public float steer;
        public bool UseNitro;
        /// <summary>
        /// "N", "D" or "R".
        /// </summary>
        public string GearAuto = "N";

        const float Acceleration = 10;
        const float BrakeDeceleration = 20;
        const float TurnRate = 3;

        void Update()
        {
            Vector3 forward = transform.rotation * new Vector3(0, 0, 1);
            Vector3 velocity = rigidbody.velocity;
            float speed = velocity.x * forward.x + velocity.y * forward.y + velocity.z * forward.z;

            if (GearAuto == "N" && throttle > 0.5f)
            {
                GearAuto = "D";
            }
            else if (brake > 0 && System.Math.Abs(speed) < 0.1f && GearAuto != "N")
            {
                // Held at a standstill, the brake switches between drive and reverse.
                GearAuto = GearAuto == "D" ? "R" : "D";
            }

            float direction = GearAuto == "D" ? 1 : GearAuto == "R" ? -1 : 0;
            speed += direction * throttle * (UseNitro ? 2 : 1) * Acceleration * Time.deltaTime;

            // Brakes and rolling drag slow the car down to a stop, never past it.
            float slowing = (brake * BrakeDeceleration + 1) * Time.deltaTime;
            speed = speed > 0 ? Mathf.Clamp(speed - slowing, 0, speed) : Mathf.Clamp(speed + slowing, speed, 0);

            transform.Rotate(new Vector3(0, steer * speed * TurnRate * Time.deltaTime, 0));
            rigidbody.velocity = transform.rotation * new Vector3(0, 0, speed);
            transform.position = transform.position + rigidbody.velocity * Time.deltaTime;
        }
    }
}
