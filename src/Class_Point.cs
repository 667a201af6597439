namespace BombTheBoats
{
    /// <summary>
    /// A grid coordinate: x is the column and y is the row.
    /// </summary>
    public class Class_Point
    {
        // public members of the Point class 

        public int x; // x-coordinate

        public int y; // y-coordinate

        

        // default Point constructor 

        public Class_Point()

        {

            // The default constructor gives the origin, (0, 0).
            x = 0;

            y = 0;

        } // end Point constructor 

        

        // constructor 

        public Class_Point( int i, int j )

        {

            x = i;

            y = j;

        } // end Point constructor

    }
}
