// Stand-in for the track asset's Track, TrackCart and curve, not the asset: a small working
// replacement written from what TrackMeshGenerator, WheelSpin and GamePlay call. A track starts at
// its own origin facing +z and ends at TrackEnd, given in the track's own space.
using System.Collections.Generic;
using UnityEngine;

namespace ZenFulcrum.Track
{
    public class Track : MonoBehaviour
    {
        public float resolution = 1;
        public float tieInterval = 1;
        public bool forceEndCaps;
        public Track NextTrack;
        public Track PrevTrack;
        public SimpleTransform TrackEnd = new SimpleTransform(Vector3.forward * 10, Quaternion.identity);

        TrackCurve curve;

        public TrackCurve Curve
        {
            get
            {
                if (curve == null || curve.End != TrackEnd) curve = new TrackCurve(TrackEnd);
                return curve;
            }
        }

        public float Length { get { return Curve.Length; } }
    }

    /// <summary>Position and rotation of a point; transform * point = position + rotation * point.</summary>
    public class SimpleTransform
    {
        public Vector3 position;
        public Quaternion rotation;

        public SimpleTransform(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public static Vector3 operator *(SimpleTransform transform, Vector3 point)
        {
            return transform.position + transform.rotation * point;
        }
    }

    /// <summary>
    /// A cubic from the origin, leaving along +z, to the end, arriving along the end's forward axis.
    /// Arc length is measured over Samples straight pieces.
    /// </summary>
    public class TrackCurve
    {
        const int Samples = 200;
        readonly Vector3 p0, p1, p2, p3;
        readonly float[] distances = new float[Samples + 1];

        public TrackCurve(SimpleTransform end)
        {
            End = end;
            float reach = end.position.magnitude / 3;
            p0 = Vector3.zero;
            p1 = Vector3.forward * reach;
            p3 = end.position;
            p2 = p3 - end.rotation * Vector3.forward * reach;
            for (int i = 1; i <= Samples; i++)
            {
                distances[i] = distances[i - 1] + (Point((float)i / Samples) - Point((float)(i - 1) / Samples)).magnitude;
            }
        }

        public SimpleTransform End { get; }
        public float Length { get { return distances[Samples]; } }

        Vector3 Point(float t)
        {
            float u = 1 - t;
            return p0 * (u * u * u) + p1 * (3 * u * u * t) + p2 * (3 * u * t * t) + p3 * (t * t * t);
        }

        Vector3 Direction(float t)
        {
            float u = 1 - t;
            return (p1 - p0) * (3 * u * u) + (p2 - p1) * (6 * u * t) + (p3 - p2) * (3 * t * t);
        }

        /// <summary>The point at t (0..1), rotated to look along the curve.</summary>
        public SimpleTransform GetPointAt(float t)
        {
            Vector3 up = Quaternion.Slerp(Quaternion.identity, End.rotation, t) * Vector3.up;
            return new SimpleTransform(Point(t), Quaternion.LookRotation(Direction(t), up));
        }

        /// <summary>The points at arc distances start, start + interval, ... up to Length.</summary>
        public IEnumerable<SimpleTransform> GetIntervals(float start, float interval)
        {
            int i = 1;
            for (float d = start; d <= Length + 1e-4f; d += interval)
            {
                while (i < Samples && distances[i] < d) i++;
                float piece = distances[i] - distances[i - 1];
                float along = piece > 0 ? (d - distances[i - 1]) / piece : 0;
                yield return GetPointAt((i - 1 + Mathf.Clamp01(along)) / Samples);
                if (interval <= 0) yield break;
            }
        }
    }

    public static class ListExtensions
    {
        /// <summary>Makes room for count more items.</summary>
        public static void EnsureSpace<T>(this List<T> list, int count)
        {
            if (list.Capacity < list.Count + count) list.Capacity = list.Count + count;
        }
    }

    public class TrackCart : MonoBehaviour
    {
        public Track CurrentTrack;

        public Vector3 GetVelocityOnTrack()
        {
            return GetComponent<Rigidbody>().velocity;
        }
    }
}
