/*
 * Holds a float interval made from a start and a length, kept as start and end.
 */
namespace NORDEVEX
{
 
    public class Rangef
    {
        // min & length
        public Rangef(float start, float length)
        {
            this.start = start;
            end = start + length;
        }
        
        public float start;
        public float end;
    }
}
