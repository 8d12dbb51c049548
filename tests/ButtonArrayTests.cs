/*
 * Checks where ButtonArray places buttons on a form as columns fill, which tags they carry, their
 * two colours, and removal from the end.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using WindowsApplication1;

namespace MathTime.Tests
{
	public class ButtonArrayTests
	{
		// (400 - 272) / 22 - 3 = 2 buttons per column.
		static Form TallForm()
		{
			Form form = new Form();
			form.Size = new Size(400, 400);
			return form;
		}

		[Fact]
		public void LaysOutColumnsOnTheForm()
		{
			using (Form form = TallForm())
			{
				ButtonArray buttons = new ButtonArray(form);
				buttons.AddNewButton("Ann");
				buttons.AddNewButton("Bob");
				Button third = buttons.AddNewButton("Cy", 7);

				// The first column starts 8 pixels in and 272 down, with each button 22 pixels
				// below the last. The third button wraps to a column at 100. Tags default to the
				// button's position unless one is passed.
				Assert.Equal(new[] { 8, 272 }, new[] { buttons[0].Left, buttons[0].Top });
				Assert.Equal(new[] { 8, 294 }, new[] { buttons[1].Left, buttons[1].Top });
				Assert.Equal(new[] { 100, 272 }, new[] { third.Left, third.Top });
				Assert.Equal(new[] { 0, 1, 7 }, new[] { buttons.getTag(0), buttons.getTag(1), buttons.getTag(2) });
				Assert.Equal("Cy", third.Text);
				Assert.Equal(Color.Wheat, third.BackColor);
				Assert.Equal(3, form.Controls.Count);
			}
		}

		[Fact]
		public void ShortFormGetsOneButtonPerColumn()
		{
			using (Form form = new Form())
			{
				// (350 - 272) / 22 - 3 = 0, yet the second button still starts a new column, so a
				// column holds at least one button.
				form.Size = new Size(400, 350);
				ButtonArray buttons = new ButtonArray(form);
				buttons.AddNewButton("Ann");
				Button second = buttons.AddNewButton("Bob", 1);

				Assert.Equal(new[] { 100, 272 }, new[] { second.Left, second.Top });
			}
		}

		[Fact]
		public void ColoursAndRemovesButtons()
		{
			using (Form form = TallForm())
			{
				ButtonArray buttons = new ButtonArray(form);
				// Removing from an empty array leaves it empty and throws nothing.
				buttons.Remove();
				Assert.Empty(buttons);

				buttons.AddNewButton("Ann", 4);
				Button last = buttons.AddNewButton("Bob", 5);
				// The index is the button's position, not its tag of 5.
				buttons.ChangeButtonColor(1, true);
				Assert.Equal(Color.LightGreen, last.BackColor);
				buttons.ChangeButtonColor(1, false);
				Assert.Equal(Color.Wheat, last.BackColor);

				buttons.Remove();
				Assert.Single(buttons);
				Assert.DoesNotContain(last, form.Controls.Cast<Control>());
				Assert.Equal("Ann", buttons[0].Text);
			}
		}
	}
}
