// Stand-in for UnitySteer, the steering package: a pathway through points, and vehicles that
// follow it at their MaxSpeed while the path follower and the vehicle are both enabled.
using UnityEngine;

namespace UnitySteer
{
    public interface IPathway
    {
        float TotalPathLength { get; }
        Vector3 MapPathDistanceToPoint(float distance);
    }

    /// <summary>The radius is accepted; these vehicles follow the points exactly.</summary>
    public class Vector3Pathway : IPathway
    {
        readonly Vector3[] points;
        readonly bool cyclic;

        public Vector3Pathway(Vector3[] points, float radius, bool cyclic)
        {
            this.points = points;
            this.cyclic = cyclic;
        }

        int Segments => points.Length < 2 ? 0 : cyclic ? points.Length : points.Length - 1;

        public float TotalPathLength
        {
            get
            {
                float total = 0;
                for (int i = 0; i < Segments; i++) total += Vector3.Distance(points[i], points[(i + 1) % points.Length]);
                return total;
            }
        }

        /// <summary>The point that far along the path; a cyclic path wraps, an open one stops at its ends.</summary>
        public Vector3 MapPathDistanceToPoint(float distance)
        {
            if (points.Length == 0) return Vector3.zero;
            float total = TotalPathLength;
            if (total <= 0) return points[0];
            distance = cyclic ? ((distance % total) + total) % total : Mathf.Clamp(distance, 0, total);
            for (int i = 0; i < Segments; i++)
            {
                Vector3 a = points[i], b = points[(i + 1) % points.Length];
                float length = Vector3.Distance(a, b);
                if (distance <= length && length > 0) return Vector3.Lerp(a, b, distance / length);
                distance -= length;
            }
            return points[points.Length - 1];
        }
    }
}

public class Vehicle : MonoBehaviour
{
    public float MaxSpeed = 1f;
    public Vector3 Velocity;
}

public class AutonomousVehicle : Vehicle { }
public class Biped : Vehicle { }

public class SteerForPathSimplified : MonoBehaviour
{
    public UnitySteer.IPathway Path;
    float travelled;

    void Update()
    {
        var vehicle = GetComponent<Vehicle>();
        if (vehicle == null) return;
        if (!vehicle.enabled || Path == null) { vehicle.Velocity = Vector3.zero; return; }
        Vector3 before = transform.position;
        travelled += vehicle.MaxSpeed * Time.deltaTime;
        transform.position = Path.MapPathDistanceToPoint(travelled);
        vehicle.Velocity = (transform.position - before) * (1f / Time.deltaTime);
    }

    void OnDisable()
    {
        var vehicle = GetComponent<Vehicle>();
        if (vehicle != null) vehicle.Velocity = Vector3.zero;
    }
}
