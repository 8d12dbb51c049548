/*
 * Tests PersonStats on small albums where every face shares one 6 by 8 box, so faces differ only
 * by identity unless moved. Counts cover pairs seen together, appearance rates, and carry-over
 * from one image to the next. The timed tests add a window on the gap between consecutive images
 * and measure a face's movement and scale across it.
 */
using System;
using System.Collections;
using Xunit;
using WindowsApplication1;

namespace MathTime.Tests
{
	public class PersonStatsTests
	{
		static ImageData Image(string date, params int[] identities)
		{
			ImageData image = new ImageData("img", date);
			foreach (int id in identities)
			{
				FaceData f = new FaceData(0, 0, 6, 8);
				f.setIdentityIndex(id);
				image.addFace(f);
			}
			return image;
		}

		static ArrayList People(int count)
		{
			ArrayList people = new ArrayList();
			for (int i = 0; i < count; i++)
			{
				PersonData p = new PersonData(i, "P" + i);
				p.setIndex(i);
				people.Add(p);
			}
			return people;
		}

		// No times: 0 and 1 together twice, 0 alone once, 1 and 2 once.
		static ArrayList Album()
		{
			return new ArrayList { Image("x", 0, 1), Image("x", 0), Image("x", 1, 2), Image("x", 0, 1) };
		}

		[Fact]
		public void KeepsAPersonsRecord()
		{
			PersonData p = new PersonData(3, "Ann");
			// isCorrect is false until setIndex and setName are called as well.
			Assert.False(p.isCorrect());
			p.setIndex(3);
			p.setName("Ann");
			Assert.True(p.isCorrect());
			p.addOccurance();
			p.addOccurance();
			Assert.Equal("3\tAnn\t2", p.print());
		}

		[Fact]
		public void CountsPeopleTogether()
		{
			PersonStats stats = new PersonStats();
			ArrayList images = Album(), people = People(3);
			Assert.Equal(2, stats.ComputeBigramFrequency(images, people, 0, 1));
			// Persons 0 and 1 share 2 images and each is in 3, giving 2/3. Index 5, beyond the
			// three people, gives 0.
			Assert.Equal(2.0 / 3.0, stats.ComputeProbabilityBigram(images, people, 1, 0), 9);
			Assert.Equal(0.0, stats.ComputeProbabilityBigram(images, people, 1, 5));
			// The table's diagonal holds each person's appearances (3, 3, 1), and each other cell
			// holds how many images that pair shares.
			Assert.Equal("\t3\t2\t0\n\t2\t3\t1\n\t0\t1\t1\n", stats.BigramToString(images, people));
		}

		[Fact]
		public void CountsHowOftenAPersonAppears()
		{
			PersonStats stats = new PersonStats();
			ArrayList images = Album(), people = People(3);
			((ImageData)images[0]).getFace(0).setFaceScore(-6);
			((ImageData)images[0]).getFace(1).setFaceScore(-5);
			FaceData unknown = new FaceData();
			unknown.setFaceScore(-9);
			((ImageData)images[1]).addFace(unknown);

			Assert.Equal(0.75, stats.ComputeProbabilityOfAppearing(images, people, 0), 9);
			// Person 0 is in images 0, 1 and 3. Of the two images that follow one holding them,
			// only image 1 holds them again, so the result is 1 of 2.
			Assert.Equal(0.5, stats.ComputeProbNGivenNm1(images, people, 0), 9);
			Assert.Equal(0.5, ((PersonData)people[0]).getProbNGivenNm1(), 9);
			Assert.Equal(1, stats.numberFacesDetected(images, people));
			// There are eight faces in all. The seven labelled ones are those given an identity,
			// which excludes the added unknown face.
			Assert.Equal(7, stats.numberFacesLabeled(images, people));
		}

		[Fact]
		public void UnknownPersonGivesNothing()
		{
			PersonStats stats = new PersonStats();
			ArrayList images = Timed(), people = People(2);
			((PersonData)people[0]).setIndex(9);
			Assert.Equal(0.0, stats.ComputeProbabilityOfAppearing(images, people, 0));
			Assert.Equal(0.0, stats.ComputeProbNGivenNm1(images, people, 0));
			Assert.Equal(0.0, stats.ComputeProbMarkov(images, people, 0, 0, 100));
			Assert.Equal("", stats.ComputeTimeStats(images, people, 0, 0, 100));
		}

		// Person 0 at 10:00:00, 10:00:30 (moved) and at a bad time; person 1 at 10:00:30 and
		// 10:01:30 (moved).
		static ArrayList Timed()
		{
			ImageData both = Image("2006:01:01 10:00:30", 0, 1), later = Image("2006:01:01 10:01:30", 1);
			both.getFace(0).setPoints(30, 40, 42, 56);
			later.getFace(0).setPoints(30, 40, 42, 56);
			return new ArrayList { Image("2006:01:01 10:00:00", 0), both, later, Image("t5", 0) };
		}

		[Fact]
		public void PersonStatisticsOverTimeWindows()
		{
			PersonStats stats = new PersonStats();
			ArrayList images = Timed(), people = People(2);
			((ImageData)images[0]).setImageDiagPixels(500);

			// Person 0 has two image pairs in the window: 30 s into image 1, where they stay, and
			// 60 s into image 2, where they do not. The pair into the badly timed image is
			// skipped.
			Assert.Equal(0.5, stats.ComputeProbMarkov(images, people, 0, 0, 61), 9);
			Assert.Equal("3\t2", stats.ComputeProbMarkov2(images, people, 0, 61));
			// The fields are the image position, the gap in seconds, the centre shift of 55 pixels
			// over image 0's diagonal of 500, and the box-diagonal ratio 20 / 10.
			Assert.Equal("0\t30\t0.110\t2.000\n", stats.ComputeTimeStats(images, people, 0, 0, 61));
		}

		[Fact]
		public void TimeWindowRules()
		{
			PersonStats stats = new PersonStats();
			ArrayList images = Timed(), people = People(2);

			// tSecLo is inside the window and tSecHi is not.
			Assert.Equal(1.0, stats.ComputeProbMarkov(images, people, 0, 30, 60), 9);
			Assert.Equal(0.0, stats.ComputeProbMarkov(images, people, 0, 31, 61), 9);
			// The pair into the image without a good time is not counted, though its stale time is 0 s.
			Assert.Equal(1.0, stats.ComputeProbMarkov(images, people, 1, 0, 100), 9);
			// Without any diagonal the distance stays in pixels; then image 0's diagonal serves.
			Assert.Equal("0\t30\t55.000\t2.000\n", stats.ComputeTimeStats(images, people, 0, 0, 31));
			((ImageData)images[0]).setImageDiagPixels(500);
			Assert.Equal("1\t60\t0.110\t2.000\n", stats.ComputeTimeStats(images, people, 1, 0, 100));
		}
	}
}
