/*
 * Builds a stencil that holds shapes copied from another stencil under the single-letter keys A to
 * E. The Circle shape goes under D, and the RoundedRectangle shape goes under A, B, C and E.
 */
using System;
using System.Collections.Generic;
using Crainiate.ERM4;

namespace NorraTor.DataViewer.TrackPath
{
    class DiagramModelBasicStencil : Stencil
    {
        public DiagramModelBasicStencil(Stencil st)
        {
            List<string> tempList = new List<string>();
            // Collects the two shape names in the order the source stencil enumerates its keys.
            foreach (string temp in st.Keys)
            {
                if (temp.Equals("Circle") 
                    || temp.Equals("Diamond")
                    || temp.Equals("Rectangle")
                    || temp.Equals("RightTriangle")
                    || temp.Equals("RoundedRectangle"))
                {
                    if (temp.Equals("Circle"))
                        tempList.Add(temp);
                    if (temp.Equals("RoundedRectangle"))
                        tempList.Add(temp);
                }
            }

            // Reads exactly the first two collected names, so both Circle and RoundedRectangle
            // must exist in the source stencil.
            for (int i = 0; i < 2; i++)
            {
                if (tempList[i].Equals("Circle"))
                {
                    this.Dictionary.Add("D", st[tempList[i]]);
                }
                if (tempList[i].Equals("RoundedRectangle"))
                {
                    this.Dictionary.Add("B", st[tempList[i]]);
                    this.Dictionary.Add("C", st[tempList[i]]);
                    this.Dictionary.Add("A", st[tempList[i]]);
                    this.Dictionary.Add("E", st[tempList[i]]);
                }
            }
        }
    }
}
