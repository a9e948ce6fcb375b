/*
 * Generates arithmetic puzzles as question text plus the expected integer answer. newPuzzle cycles
 * through six operation slots in a fixed order, skips the disabled ones and calls the matching
 * generator. Each generator draws random operands whose ranges grow with difficulty through
 * TenfoldPerLevel or DoubledPerLevel. The caller gets the text through a string passed by
 * reference and the answer as the return value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Mathematical_Quiz
{
    public class Puzzle
    {
        /// <summary>
        /// A copy of the caller's flags, filled element by element, so later edits to the caller's
        /// array leave this instance unchanged.
        /// </summary>
        private bool[] operations;
        private int difficulty;
        /// <summary>
        /// Only counter % 6 matters; it names the operation slot last used.
        /// </summary>
        private int counter;

        /// <summary>
        /// o must hold at least six entries; only the first six are read.
        /// </summary>
        public Puzzle(bool[] o, int d)
        {
            counter = 0;
            difficulty = d;
            operations = new bool[6];
            for(int i = 0; i < 6; ++i)
                operations[i] = o[i];
        }
        public int newPuzzle(ref string s)
        {
	        // At least one flag must be true, or the loop never exits. With only slots 0 and 2 on,
	        // the first call moves counter 0 to 1 to 2 (multiplication), the next moves on to 6,
	        // which is slot 0 (addition), and the one after stops at 8, slot 2 again.
	        counter++;
	        while(!operations[counter % 6])
		        counter++;
	        switch(counter % 6)
		    {
                case 0:
	                return Addition(ref s);
                case 1:
	                return Subtraction(ref s);
                case 2:
	                return Multiplication(ref s);
                case 3:
	                return Division(ref s);
	            case 4:
		            return Power(ref s);
                case 5:
		            return Root(ref s);
                default:
		            return 0;
	        }
        }
        private int Addition (ref string s) 
        {
	        int a, b;
	        Random rand = new Random();
	        // Random.Next excludes its upper bound, so at difficulty 1 each operand falls between
	        // 0 and 999.
	        a = rand.Next(0, TenfoldPerLevel(100));
	        b = rand.Next(0, TenfoldPerLevel(100));
            s = Convert.ToString(a) + " + " + Convert.ToString(b) + " = ";
	        return a+b;
        }
        /// <summary>
        /// Multiplies n by 10 once per difficulty level, so 100 at difficulty 2 gives 10000.
        /// </summary>
        private int TenfoldPerLevel(int n)
        {
            for (int i = 0; i < difficulty; ++i)
                n *= 10;
            return n;
        }
        private int Subtraction(ref string s) 
        {
	        int a, b;
	        Random rand = new Random();
	        a = rand.Next(0, TenfoldPerLevel(100));
	        // b is drawn below a, so the answer is never negative. When a is 0, Next(0, 0) returns
	        // 0 and the puzzle is 0 - 0.
	        b = rand.Next(0, a);
            s = Convert.ToString(a) + " - " + Convert.ToString(b) + " = ";
	        return a-b;
        }
        /// <summary>
        /// Multiplies n by 2 once per difficulty level, so 10 at difficulty 3 gives 80.
        /// </summary>
        private int DoubledPerLevel(int n)
        {
            for (int i = 0; i < difficulty; ++i)
                n *= 2;
            return n;
        }
        private int Multiplication(ref string s) 
        {
	        int a, b;
	        Random rand = new Random();
	        a = rand.Next(0, DoubledPerLevel(10));
	        b = rand.Next(0, DoubledPerLevel(10));
            s = Convert.ToString(a) + " * " + Convert.ToString(b) + " = ";
	        return a*b;
        }
        private int Division(ref string s) 
        {
	        int a, b;
	        Random rand = new Random();
	        a = rand.Next(0, TenfoldPerLevel(10));
	        b = rand.Next(1, DoubledPerLevel(10));
            // The dividend is built as a*b, so the division is exact and a is the answer. b starts
            // at 1 so the divisor is never zero. At difficulty 0, a is 0 to 9 and b is 1 to 9.
            s = Convert.ToString(a * b) + " / " + Convert.ToString(b) + " = ";
	        return a;
        }
        private int Power(ref string s) 
        {
	        int a, b;
	        Random rand = new Random();
	        // The exponent ranges from 2 to difficulty+1, so difficulty 0 gives only squares
	        // because Next(2, 2) returns 2.
	        b = rand.Next(2, difficulty + 2);
	        // a stays below the b-th root of int.MaxValue, so a^b fits in an int.
	        a = rand.Next(1, Math.Min(DoubledPerLevel(10), (int)Math.Pow(int.MaxValue, 1.0 / b)));
            s = Convert.ToString(a) + " ^ " + Convert.ToString(b) + " = ";
	        // Raises a to the power b by repeated multiplication, so a=3 and b=4 give 81.
	        int v = 1;
            for (int i = 0; i < b; ++i)
                v *= a;
            return v;
        }
        private int Root(ref string s) 
        {
	        int a, b;
	        Random rand = new Random();
	        b = rand.Next(2, difficulty + 2);
	        // a stays below the b-th root of int.MaxValue, so a^b fits in an int.
	        a = rand.Next(1, Math.Min(DoubledPerLevel(10), (int)Math.Pow(int.MaxValue, 1.0 / b)));
	        int v = 1;
	        for(int i = 0; i<b; ++i)
		        v *= a;
	        // Shows v as the b-th root of itself. For a=4 and b=3 the text is sqrt[3](64), and the
	        // base a is the exact answer.
	        s = "sqrt[" + Convert.ToString(b) + "](" + Convert.ToString(v) + ") = ";
	        return a;
        }
    }
}
