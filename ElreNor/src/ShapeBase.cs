/*
 * Base class for shapes drawn from point lists. It holds two ArrayLists of drawing data and offers
 * overridable mouse and paint hooks. The base draw methods draw nothing, and each mouse hook's
 * bool result depends only on the Left bit of the button flags.
 */
using System;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace ElreNor
{
    public class ShapeBase
    {

        #region Draw Shape API by Points
        #region Functions

        #region Functions

        #region Function

        virtual protected bool OnMouseEnter(EventArgs e)
        {



            return false;
        }

        virtual protected bool OnMouseLeave(EventArgs e)
        {



            return false;
        }

        /// <summary>
        /// Returns true when the Left bit is absent, as on a right-button press; a left press,
        /// alone or with other buttons, gives false.
        /// </summary>
        virtual protected bool OnMouseDown(MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The inverse of OnMouseDown's test: a release whose flags include Left returns true.
        /// </summary>
        virtual protected bool OnMouseUp(MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                return true;
            }

            return false;
        }

        virtual public bool OnClick(object sender, EventArgs e)
        {
            return false;
        }

        #endregion


        #region Draw Function

        virtual public void OnPaint(System.Drawing.Graphics g)
        {
            return;
        }

        virtual public void DrawOrgPoint(System.Drawing.Graphics g)
        {



            return;
        }

        virtual public void DrawPath(System.Drawing.Graphics g)
        {



            return;
        }

        virtual public void DrawPolygon(System.Drawing.Graphics g)
        {
            Point[] points;
            // ToArray(typeof(Point)) throws InvalidCastException if any item is not a Point, and a
            // null list assigned through the property throws NullReferenceException here.
            points = (Point[])ShapeDrawList.ToArray(typeof(Point));

            return;
        }

        #endregion // Draw Function




        #endregion
        #endregion //functions


        #region Members

        /// <summary>
        /// Both lists start empty, so an unfilled shape yields an empty array in DrawPolygon.
        /// </summary>
        private ArrayList _mShapeDrawList = new ArrayList();
        private ArrayList _mPathDrawList = new ArrayList();

        #endregion // Members

        #region Properties

        /// <summary>
        /// The setter swaps the list reference, so later edits to the previous list no longer reach
        /// this shape.
        /// </summary>
        virtual public ArrayList ShapeDrawList
        {
            get
            {
                return _mShapeDrawList;
            }
            set
            {
                _mShapeDrawList = value;
            }
        }

        virtual public ArrayList PathDrawList
        {
            get
            {
                return _mPathDrawList;
            }
            set
            {
                _mPathDrawList = value;
            }
        }


        #endregion


        #endregion // Draw Shape API by Points




    }
}
