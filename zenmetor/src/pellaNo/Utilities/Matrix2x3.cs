/*
 * A 2D affine transform held as three Vector2 columns: a point p maps to Cx*p.x + Cy*p.y + Cw, so
 * Cw acts as the translation. Static properties build new common matrices, multiplication comes
 * both as operators that allocate and as ref methods that write into an existing result, and
 * equality compares the three columns with Vector2's ==.
 */
using System;
using UnityEngine;

namespace pellaNo.Utilities {
    [System.Serializable]
    public class Matrix2x3
    {
        public Vector2 Cx;
        public Vector2 Cy;
        public Vector2 Cw;

        public Matrix2x3()
        {
            Cx = Vector2.zero;
            Cy = Vector2.zero;
            Cw = Vector2.zero;
        }

        /// <summary>
        /// cw is a Vector3 and only its x and y are kept; a Vector2 argument converts to it
        /// implicitly.
        /// </summary>
        public Matrix2x3(Vector2 cx, Vector2 cy, Vector3 cw)
        {
            Cx = new Vector2(cx.x, cx.y);
            Cy = new Vector2(cy.x, cy.y);
            Cw = new Vector2(cw.x, cw.y);
        }

        /// <summary>
        /// Each static property returns a new instance, so changing the result cannot affect later
        /// calls; this one flips y, e.g. (3,4) becomes (3,-4).
        /// </summary>
        public static Matrix2x3 inverseY
        {
            get
            {
                return new Matrix2x3()
                {
                    Cx = new Vector2(1, 0),
                    Cy = new Vector2(0, -1),
                    Cw = new Vector2(0, 0)
                };
            }
        }

        /// <summary>
        /// Flips x, e.g. (3,4) becomes (-3,4).
        /// </summary>
        public static Matrix2x3 inverseX
        {
            get
            {
                return new Matrix2x3()
                {
                    Cx = new Vector2(-1, 0),
                    Cy = new Vector2(0, 1),
                    Cw = new Vector2(0, 0)
                };
            }
        }

        public static Matrix2x3 identity
        {
            get
            {
                return new Matrix2x3()
                {
                    Cx = new Vector2(1, 0),
                    Cy = new Vector2(0, 1),
                    Cw = new Vector2(0, 0)
                };
            }
        }

        /// <summary>
        /// Negates both axes, e.g. (3,4) becomes (-3,-4), the same as a half turn.
        /// </summary>
        public static Matrix2x3 inverse
        {
            get
            {
                return new Matrix2x3()
                {
                    Cx = new Vector2(-1, 0),
                    Cy = new Vector2(0, -1),
                    Cw = new Vector2(0, 0)
                };
            }
        }

        public static Matrix2x3 zero
        {
            get
            {
                return new Matrix2x3()
                {
                    Cx = new Vector2(0, 0),
                    Cy = new Vector2(0, 0),
                    Cw = new Vector2(0, 0)
                };
            }
        }

        /// <summary>
        /// Same formula as the point operator but written into ret without returning a new Vector2,
        /// e.g. identity with Cw (5,0) maps (1,2) to (6,2).
        /// </summary>
        public static void Vector2Multiply(ref Vector2 ret, Matrix2x3 a, Vector2 b)
        {

            ret.x = a.Cx.x * b.x + a.Cy.x * b.y + a.Cw.x;
            ret.y = a.Cx.y * b.x + a.Cy.y * b.y + a.Cw.y;
        }

        /// <summary>
        /// The product applies b first, then a; ret must be non-null and must not be b, because
        /// b.Cx is overwritten before the Cy and Cw lines read it.
        /// </summary>
        public static void Matrix2x3Multiply(ref Matrix2x3 ret, Matrix2x3 a, Matrix2x3 b)
        {
            ret.Cx.x = (a.Cx.x * b.Cx.x) + (a.Cy.x * b.Cx.y);
            ret.Cx.y = (a.Cx.y * b.Cx.x) + (a.Cy.y * b.Cx.y);

            ret.Cy.x = (a.Cx.x * b.Cy.x) + (a.Cy.x * b.Cy.y);
            ret.Cy.y = (a.Cx.y * b.Cy.x) + (a.Cy.y * b.Cy.y);

            ret.Cw.x = (a.Cx.x * b.Cw.x) + (a.Cy.x * b.Cw.y) + (a.Cw.x);
            ret.Cw.y = (a.Cx.y * b.Cw.x) + (a.Cy.y * b.Cw.y) + (a.Cw.y);
        }

        /// <summary>
        /// Angle is in radians and only the four axis entries and Cw are set, e.g. angle pi/2 with
        /// pos zero maps (1,0) to (0,1).
        /// </summary>
        public static void Matrix2x3Rotation(ref Matrix2x3 ret, float angle, Vector2 pos)
        {
            float c = Mathf.Cos(angle);
            float s = Mathf.Sin(angle);

            ret.Cx.x = c;
            ret.Cy.x = -s;
            ret.Cx.y = s;
            ret.Cy.y = c;
            ret.Cw = pos;
        }

        public override int GetHashCode()
        {
            // Folds the three column hashes with seed 17 and multiplier 23.
            var hashCode = 17;
            hashCode = hashCode * 23 + Cx.GetHashCode();
            hashCode = hashCode * 23 + Cy.GetHashCode();
            hashCode = hashCode * 23 + Cw.GetHashCode();

            return hashCode;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // The as cast gives null for any other type, so those compare unequal.
            var m = obj as Matrix2x3;
            if (ReferenceEquals(m, null))
                return false;

            // Unity's Vector2 == compares within a small tolerance, so nearly equal columns count
            // as equal.
            return Cx == m.Cx && Cy == m.Cy && Cw == m.Cw;
        }


        public override String ToString()
        {
            return "Matrix2x3(cx: " + Cx + " | cy: " + Cy + " | cw: " + Cw + ")";
        }

        #region Operators
        public static Vector2 operator *(Matrix2x3 a, Vector2 b) // Point multiplication
        {
            return new Vector2()
            {
                x = (a.Cx.x * b.x) + (a.Cy.x * b.y) + (a.Cw.x),
                y = (a.Cx.y * b.x) + (a.Cy.y * b.y) + (a.Cw.y)
            };
        }

        /// <summary>
        /// Scales the translation as well as both axes, e.g. identity with Cw (2,0) times 3 gives
        /// Cx (3,0), Cy (0,3), Cw (6,0).
        /// </summary>
        public static Matrix2x3 operator *(Matrix2x3 a, float f)
        {
            return new Matrix2x3()
            {
                Cx = a.Cx * f,
                Cy = a.Cy * f,
                Cw = a.Cw * f
            };
        }

        /// <summary>
        /// Same formulas as Matrix2x3Multiply, but it writes into a new matrix, so a and b may be
        /// the same object.
        /// </summary>
        public static Matrix2x3 operator *(Matrix2x3 a, Matrix2x3 b)
        {
            var m = new Matrix2x3();
            m.Cx.x = (a.Cx.x * b.Cx.x) + (a.Cy.x * b.Cx.y);
            m.Cx.y = (a.Cx.y * b.Cx.x) + (a.Cy.y * b.Cx.y);

            m.Cy.x = (a.Cx.x * b.Cy.x) + (a.Cy.x * b.Cy.y);
            m.Cy.y = (a.Cx.y * b.Cy.x) + (a.Cy.y * b.Cy.y);

            m.Cw.x = (a.Cx.x * b.Cw.x) + (a.Cy.x * b.Cw.y) + (a.Cw.x);
            m.Cw.y = (a.Cx.y * b.Cw.x) + (a.Cy.y * b.Cw.y) + (a.Cw.y);

            return m;
        }


        public static bool operator ==(Matrix2x3 a, Matrix2x3 b)
        {
            // The reference check makes two nulls equal; one null side then gives false before any
            // field is read.
            if (ReferenceEquals(a, b))
                return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;
            if (a.Cx != b.Cx || a.Cy != b.Cy || a.Cw != b.Cw)
                return false;
            return true;
        }

        public static bool operator !=(Matrix2x3 a, Matrix2x3 b)
        {
            return !(a == b);
        }

       

        #endregion
    }
}
