using System;


namespace CalcHelper
{
    public class IndBoxed
    {
        public String box;
        public float top;
        public float bottom;

        /// <summary>
        /// Stores the values as given; top and bottom are neither checked nor ordered.
        /// </summary>
        public IndBoxed(String indBox, float indTop, float indBottom)
        {
            box = indBox;
            top = indTop;
            bottom = indBottom;
        }
    }

}
