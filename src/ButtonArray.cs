using System;
using System.Windows.Forms;

namespace WindowsApplication1 {

    ////////////////////////////////////////////////////////////////////////////////////////////////////////

    ///  <summary>
    ///  The class illustrated below is a collection of Buttons placed on a host form.
    ///  </summary>
    public class ButtonArray : System.Collections.CollectionBase {
        ///  <summary>
        ///  Stores a reference to the host form.
        ///  </summary>
        private readonly Form HostForm;
        private int indexOfSecondCol = -1;
        private int ffmarker = -1;

        ///  <summary>
        ///  Initialize a new empty ButtonArray array.
        ///  </summary>
        ///  
        ///  <param name="host"></param>
        public ButtonArray(Form host) {
            HostForm = host;
        }

        ///  <summary>
        ///  Creates a new Button as a new member of the collection using the Add 
        ///  method of the inner list and places it on the host form.
        ///  </summary>
        ///  
        /// <param name="personName" />
        public Button AddNewButton(string personName) {
            Button tbutton = new Button();
            this.List.Add(tbutton);
            HostForm.Controls.Add(tbutton);
            tbutton.Width = 88;
            tbutton.Height = 20;
            //determine buttons per column
            int height;
            System.Drawing.Size tsize = HostForm.Size;
            height = tsize.Height;
            int width = HostForm.Size.Width;

            height = height - 272; //this number accounts for the top items and two lines at the bottom
            int numPerCol = Math.Max(1, height / 22 - 3); //22=distance between buttons, 3 is a fudge factor
            // Count already includes the new button, so the first button gets column 0 and row 1.
            // For example, a form height of 600 gives (600-272)/22-3 = 11 buttons per column, and
            // the twelfth button lands in column 1, row 1. Below a form height of 360 there is one
            // button per column.
            int column = (this.Count - 1) / numPerCol; //count -1 b/c we have already added one
            int row = this.Count - column * numPerCol;

            // A 92-pixel column pitch leaves a 4-pixel gap after each 88-pixel button.
            tbutton.Left = 8 + 92 * (column);
            tbutton.Top = 228 + row * 22 + 22;
            // Only three columns fit. Later buttons stay in the list and on the form but are
            // hidden, so indexes still match the list.
            if (column > 2) {
                tbutton.Visible = false;
                System.Windows.Forms.MessageBox.Show("OORButton: "+ (tbutton.Top + tbutton.Height)+" form: "+ tsize.Height+" "+ tbutton.Left+" "+ tbutton.Top);
                //we dont have enough room at the bottom any more
            }
            // The Tag holds the button's zero-based position at the time it was added.
            tbutton.Tag=this.Count-1;
            tbutton.Text = personName;
            return tbutton;
        }

        public void ChangeButtonColor(int indexNum, bool state) {
            if (state == false) {
                this[indexNum].BackColor = System.Drawing.Color.Wheat;
            } else {
                this[indexNum].BackColor = System.Drawing.Color.LightGreen;
            }
        }

        public int getTag(int indexNum) {
            System.Windows.Forms.Button btn = this[indexNum];
            // Both add methods store an int in Tag, so this unboxing cast holds for any button
            // added here.
            int tag = (int)btn.Tag;
            return tag;
        }

        public Button AddNewButton(string personName, int indexNum) {
            Button tbutton = new Button();
            this.List.Add(tbutton);
            HostForm.Controls.Add(tbutton);
            tbutton.Width = 88;
            tbutton.Height = 20;
            //determine buttons per column
            int height;
            System.Drawing.Size tsize=HostForm.Size;
            height = tsize.Height;
            int width = HostForm.Size.Width;

            height = height - 272; //this number accounts for the top items and two lines at the bottom
            int numPerCol = Math.Max(1, height / 22 - 3); //22=distance between buttons, 3 is a fudge factor
            int column = (this.Count - 1) / numPerCol; //count -1 b/c we have already added one
            int row = this.Count - column * numPerCol;

            tbutton.Left = 8 + 92 * (column);
            tbutton.Top = 228 + row * 22 + 22;
            if (column > 2) {
                tbutton.Visible = false;
                System.Windows.Forms.MessageBox.Show("OORButton: "+(tbutton.Top + tbutton.Height)+" form: "+ tsize.Height+" "+ tbutton.Left+" "+ tbutton.Top);
                //we dont have enough room at the bottom any more
            }
            // Here the Tag is the caller's number rather than the position, and the button starts
            // in the wheat (false) state.
            tbutton.Tag = indexNum;
            tbutton.Text = personName;
            tbutton.BackColor = System.Drawing.Color.Wheat;
            return tbutton;
        }


        ///  <summary>
        ///  Returns the Button at the specified index.
        ///  </summary>
        ///  
        ///  <param name="Index">The zero-based index of the element to get.</param>
        ///  
        ///  <value>The Button stored at that index.</value>
        public Button this[int Index] {
            get {
            return (Button)List[Index];
            }
        }

        ///  <summary>
        ///  Removes the last Button from the collection and from the host form, and disposes it.
        ///  </summary>
        public void Remove() {
            // On an empty collection nothing happens.
            if (this.Count>0) {
                // The button must come off the form before RemoveAt, while Count-1 still points at
                // it.
                HostForm.Controls.Remove(this[this.Count-1]);
                this[this.Count-1].Dispose();
                this.List.RemoveAt(this.Count - 1);
            }
        }
    }
}
