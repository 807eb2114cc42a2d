/*
 * Extension method that rotates a 2D vector counterclockwise by an angle given in degrees.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace SyveNo.Extensions
{
    public static class Vector2Extension
    {
        /// <summary>
        /// Rotates a Vector2 by the specified angle (in degrees)
        /// </summary>
        public static Vector2 Rotate(this Vector2 v, float degrees)
        {
            float sin = Mathf.Sin(degrees * Mathf.Deg2Rad);
            float cos = Mathf.Cos(degrees * Mathf.Deg2Rad);

            // The old x and y are saved first because v.x is overwritten before v.y uses it; (1,0)
            // rotated by 90 gives about (0,1).
            float tx = v.x;
            float ty = v.y;
            v.x = cos * tx - sin * ty;
            v.y = sin * tx + cos * ty;

            return v;
        }
    }
}
