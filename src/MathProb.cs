using System;
using System.Drawing;

namespace WindowsApplication1{
    public class MathProb{

        // Final location of submitted answer
        public int xx,yy,ww,hh;

        // Current location of the submitted answer
        public int X,Y;
        public Color col;

        // The type of operation, 1=addition, 2=subtraction, 3=multiplication, 4=division, 5=random
        public int operation;
        public int level;
        public int op1,op2,ans;
        public char opChar;
        public double timeToSolve;
        public int attempts;
        public int guess;
        public bool isguess;
        public bool attempted;
        public bool solved;
        public bool selected;

        // Create a problem holding only a location
        public MathProb(int x, int y, int w,int h){
            xx=x;yy=y;ww=w;hh=h;
        }

        // Create a new math problem
        public MathProb(Random r, int op, int lev){
            col=Color.FromArgb(r.Next(200),r.Next(200),r.Next(200));
            operation=op;
            isguess=false;
            level=lev;
            // Operands range from 0 to level*5, so level 2 gives values up to 10.
            op1=r.Next(level*5+1);
            op2=r.Next(level*5+1);
            int opTmp;
            switch(operation){
                case 1:
                    ans=op1+op2;
                    opChar='+';
                break;
                case 2:
                    // Subtraction is built backwards so the answer is never negative: with op1 3
                    // and op2 4 the problem shows 7 - 4 and ans is 3.
                    opTmp=(op1+op2);
                    ans=op1;op1=opTmp;
                    opChar='-';
                break;
                case 3:
                    ans=op1*op2;
                    opChar='*';
                break;
                case 4:
                    // Both factors are raised to at least 1 so the divisor is never zero and the
                    // quotient is always a whole number, e.g. 6 / 3 with ans 2.
                    op1=Math.Max(1,op1);op2=Math.Max(1,op2);
                    opTmp=(op1*op2);
                    ans=op1;op1=opTmp;
                    opChar='/';
                break;
                case 5:
                    // Random operator selection among the four operators
                    int new_op=r.Next(4)+1;
                    MathProb tmp=new MathProb(r,new_op,lev);
                    ans=tmp.ans;
                    op1=tmp.op1;
                    op2=tmp.op2;
                    opChar=tmp.opChar;
                break;
            } /* END OF SWITCH */
            timeToSolve=0;
            attempts=0;
            attempted=false;
            solved=false;
            selected=false;
        }

        public void SetPosition(int x, int y){
            X=x;Y=y;
        }

        public override String ToString(){
            String output=op1.ToString()+" "+opChar+" "+op2.ToString()+" = ?";
            return(output);
        }

        /* 
             GUESS CHECKER 
             Known return codes:
                0 No Match
                1 Correct answer
                2 Partially correct answer (leading digits match)
         */
        public int checkGuess(int Guess){
            guess=Guess;
            isguess=true;
            // Correct answer
            if(Guess==ans){solved=true;return(1);}

            // Digit count of ans; for ans of 0 Log10 gives negative infinity and the cast does not
            // give a usable count, so the loop below is meant for positive answers only.
            int num_places=(int)Math.Floor(Math.Log10(ans))+1;
            for(int i=1;i<num_places;i++){
                // Multiplier to allow number of digits to shift... but allowing lower value digits to match
                int div=(int)Math.Floor(Math.Pow(10,i));
                int difference=Guess*div;
                int unaccounted_for=ans-difference;
                // Check that we have a match where the difference is less than the
                // divider - in other words, partial match - and that the unaccounted
                // for digits are not below zero.
                if(unaccounted_for<div && unaccounted_for>=0){
                    return(2);
                }
            }
            return(0);
        }
    }
}
