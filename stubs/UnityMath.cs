// Stand-in for the Unity engine's math types (see README.md): only what src/ and the host call.
using System;

namespace UnityEngine;

/// <summary>
/// == compares exactly here, as a record struct does, unlike Unity's Vector3, which treats vectors
/// within a tiny distance as equal.
/// </summary>
public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 right => new Vector3(1, 0, 0);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b + a * -1) * Mathf.Clamp(t, 0, 1);

    public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
}

public record struct Quaternion(float x, float y, float z, float w)
{
    // Degrees: turns about z, then x, then y.
    public static Quaternion Euler(float x, float y, float z)
    {
        float half = MathF.PI / 360;
        return new Quaternion(0, MathF.Sin(y * half), 0, MathF.Cos(y * half))
            * new Quaternion(MathF.Sin(x * half), 0, 0, MathF.Cos(x * half))
            * new Quaternion(0, 0, MathF.Sin(z * half), MathF.Cos(z * half));
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
        return new Vector3(turned.x, turned.y, turned.z);
    }

    // Normalised, the shorter way round.
    public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
    {
        t = Mathf.Clamp(t, 0, 1);
        float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -t : t;
        Quaternion q = new Quaternion(a.x * (1 - t) + b.x * s, a.y * (1 - t) + b.y * s, a.z * (1 - t) + b.z * s, a.w * (1 - t) + b.w * s);
        float length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
        return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
    }
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static int FloorToInt(float f) => (int)MathF.Floor(f);
}

public record struct Color(float r, float g, float b, float a);
