/*
 * Runs the library end to end. It prints five seeded arithmetic problems, each with a wrong guess
 * and then the right one. It builds four named people and four timed photos whose faces carry
 * those people's identities, then prints pair counts and appearance figures over the photos.
 * Finally it opens a form with one button per person. The names array feeds every stage, so an
 * identity index is also a position in it and in the people list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using WindowsApplication1;

// A caller of the library: math problems, a small photo album of people, and their buttons.
static class Example
{
	static readonly string[] names = { "Ann", "Bob", "Cy", "Dee" };

	static ImageData Photo(string name, string date, params int[] people)
	{
		ImageData image = new ImageData(name, date);
		foreach (int p in people)
		{
			// Each person gets a 40-pixel box shifted 60 pixels right per index, so person 2's box
			// runs from 130 to 170 across and no two faces in a photo overlap.
			FaceData face = new FaceData(10 + 60 * p, 20, 50 + 60 * p, 60);
			face.setIdentityIndex(p);
			face.setIdentityName(names[p]);
			image.addFace(face);
		}
		return image;
	}

	[STAThread]
	static void Main()
	{
		// The fixed seed makes the printed problems the same on every run.
		Random random = new Random(7);
		for (int op = 1; op <= 5; op++)
		{
			MathProb problem = new MathProb(random, op, 2);
			Console.WriteLine(problem + "   guess " + (problem.ans + 1) + ": " + problem.checkGuess(problem.ans + 1)
				+ ", guess " + problem.ans + ": " + problem.checkGuess(problem.ans));
		}

		ArrayList people = new ArrayList();
		for (int i = 0; i < names.Length; i++)
		{
			PersonData person = new PersonData(i, names[i]);
			person.setIndex(i);
			person.setName(names[i]);
			people.Add(person);
		}
		ArrayList images = new ArrayList {
			Photo("beach1.jpg", "2006:07:01 10:00:00", 0, 1),
			Photo("beach2.jpg", "2006:07:01 10:00:40", 0, 2),
			Photo("picnic1.jpg", "2006:07:01 10:05:00", 1, 2, 3),
			Photo("picnic2.jpg", "2006:07:01 10:05:20", 0, 3) };
		ImageData first = (ImageData)images[0];
		PersonStats stats = new PersonStats();
		Console.Write("\nFirst image:\n" + first.print2());
		Console.Write("\nImages with both people (rows and columns: " + string.Join(", ", names) + "):\n"
			+ stats.BigramToString(images, people));
		// The last two arguments bound the gap in seconds between consecutive photos: the beach
		// pair is 40 s apart and inside it, while beach2 to picnic1 is 260 s and outside.
		Console.WriteLine("\n" + names[0] + " appears in " + stats.ComputeProbabilityOfAppearing(images, people, 0)
			+ " of the images; stays into the next image within a minute: " + stats.ComputeProbMarkov(images, people, 0, 0, 60));

		Form form = new Form();
		form.Text = "People";
		form.Size = new Size(300, 440);
		form.Font = new Font(FontFamily.GenericSansSerif, 7);
		ButtonArray buttons = new ButtonArray(form);
		for (int i = 0; i < names.Length; i++)
			buttons.AddNewButton(names[i], i);
		// Buttons were added in name order, so a face's identity index is also the position of the
		// button to light up.
		for (int f = 0; f < first.getNumberFaces(); f++)
			buttons.ChangeButtonColor(first.getFace(f).getIdentityIndex(), true);
		Application.Run(form);
	}
}
