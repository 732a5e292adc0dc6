// Stand-in for Unity's engine: the vector, colour and gradient values that the scripts compute with.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        public float magnitude => MathF.Sqrt(x * x + y * y);

        /// <summary>
        /// Scales the vector to length 1; the zero vector stays zero.
        /// </summary>
        public void Normalize()
        {
            float length = magnitude;
            if (length > 0)
            {
                x /= length;
                y /= length;
            }
        }

        public static Vector2 operator *(float d, Vector2 v) => new Vector2(d * v.x, d * v.y);

        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        /// <summary>
        /// The point a fraction t of the way from a to b, t held to 0..1.
        /// </summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        /// <summary>
        /// The colour a fraction t of the way from a to b, t held to 0..1.
        /// </summary>
        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color color, float time)
        {
            this.color = color;
            this.time = time;
        }
    }

    /// <summary>
    /// Colour keys in order of time; each key's colour carries its alpha.
    /// </summary>
    public class Gradient
    {
        public GradientColorKey[] colorKeys;

        /// <summary>
        /// Blends between the two keys around time; before the first key or after the last, that key's colour.
        /// </summary>
        public Color Evaluate(float time)
        {
            for (int i = 1; i < colorKeys.Length; i++)
            {
                if (time < colorKeys[i].time)
                {
                    var from = colorKeys[i - 1];
                    return Color.Lerp(from.color, colorKeys[i].color, (time - from.time) / (colorKeys[i].time - from.time));
                }
            }
            return colorKeys[colorKeys.Length - 1].color;
        }
    }
}
