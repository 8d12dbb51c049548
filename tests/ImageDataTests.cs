/*
 * Tests ImageData on four fronts: reading the capture time from its date string, moving an
 * active-face cursor and editing that face through the image, searching faces by identity, label
 * and classification, and the tab-separated text dumps. Most faces come from a helper that sets
 * only the identity and labelled indices on a fixed box.
 */
using System;
using Xunit;
using WindowsApplication1;

namespace MathTime.Tests
{
	public class ImageDataTests
	{
		static FaceData Face(int identity, int label)
		{
			FaceData f = new FaceData(1, 2, 3, 4);
			f.setIdentityIndex(identity);
			f.setLabeledIndex(label);
			return f;
		}

		[Fact]
		public void ReadsTheCaptureTime()
		{
			// The date string is year, month and day, then hour, minute and second, all
			// colon-separated. t1234 does not parse and is not a good time.
			ImageData image = new ImageData("a.jpg", "2006:05:04 03:02:01");
			Assert.True(image.hasGoodTime());
			Assert.Equal(new DateTime(2006, 5, 4, 3, 2, 1), image.getImageTime());
			Assert.Equal(new DateTime(2007, 8, 9, 10, 11, 12), image.getImageTime("2007:08:09 10:11:12"));
			Assert.False(new ImageData("b.jpg", "t1234").hasGoodTime());
		}

		[Fact]
		public void CaptureTimeRules()
		{
			// A doubled space between date and time is still accepted, and a date alone means
			// midnight.
			ImageData image = new ImageData("a.jpg", "2006:05:04  03:02:01");
			Assert.Equal(new DateTime(2006, 5, 4, 3, 2, 1), image.getImageTime());
			image.setImageDate("2006:05:04");
			Assert.Equal(new DateTime(2006, 5, 4), image.getImageTime());
			// A year and month alone give the default DateTime, whereas a two-digit year gives the
			// fixed fallback date instead.
			image.setImageDate("2006:05");
			Assert.Equal(new DateTime(), image.getImageTime());

			Assert.Equal(new DateTime(2006, 5, 4), image.getImageTime("2006:05:04"));
			Assert.Equal(new DateTime(1980, 1, 1), image.getImageTime("06:05:04 03:02:01"));
		}

		[Fact]
		public void MovesThroughAndEditsFaces()
		{
			ImageData image = new ImageData("a.jpg", "2006:05:04 03:02:01");
			FaceData first = Face(10, -1), second = Face(11, -1), third = Face(12, -1);
			first.addFeature(0.5);
			image.addFace(first); image.addFace(second); image.addFace(third);

			Assert.Same(second, image.getFace(1));
			Assert.Equal(0.5, image.getFeature(0));
			Assert.Equal(1, image.gotoNextFace());
			Assert.Same(third, image.getNextFace());
			Assert.Equal(0, image.gotoNextFace());
			// activateLastFace returns the new active position, here 2 of three faces; it returns
			// -1 when the image is empty.
			Assert.Equal(2, image.activateLastFace());
			Assert.Same(third, image.getActiveFace());
			Assert.Same(second, image.getFaceWithIdentity(11));
			// A missing identity gives a placeholder face with identity -1 rather than null.
			Assert.Equal(-1, image.getFaceWithIdentity(99).getIdentityIndex());

			image.setActiveFaceName("Cy");
			image.setActiveFaceIdentityIndex(7);
			image.setActiveFaceLabelName("Dee");
			image.setActiveFaceLabelIndex(8);
			image.setActiveFaceOwnerName("Eve");
			image.setActiveFaceOwnerIndex(9);
			Assert.Equal(new[] { "Cy", "Dee", "Eve" }, new[] { image.getActiveFaceName(), image.getActiveFaceLabel(), image.getActiveFaceOwnerName() });
			// The active-face setters write through to the face object itself, as third's labelled
			// index shows.
			Assert.Equal(new[] { 7, 8, 9 }, new[] { image.getActiveFaceIdentityIndex(), third.getLabeledIndex(), image.getActiveFaceOwnerIndex() });

			FaceData replacement = Face(20, -1);
			image.setActiveFace(replacement);
			Assert.Same(replacement, image.getFace(2));
		}

		[Fact]
		public void ActiveFaceOfAnEmptyImage()
		{
			ImageData image = new ImageData("a.jpg", "2006:05:04");
			// An empty image still answers: cursor 0, the name Unknown, and a placeholder face.
			Assert.Equal(0, image.gotoNextFace());
			Assert.Equal("Unknown", image.getActiveFaceName());
			Assert.Equal(-1, image.getActiveFace().getIdentityIndex());
			Assert.Equal(-1, image.activateLastFace());
		}

		[Fact]
		public void AnswersAboutLabels()
		{
			ImageData image = new ImageData("a.jpg", "2006:05:04");
			image.addFace(Face(0, 0));
			image.addFace(Face(1, 2));
			image.addFace(Face(-1, -1));

			// isFaceLabeled takes a face position: the second face is labelled 2 and the third is
			// labelled -1.
			Assert.True(image.isFaceLabeled(1));
			Assert.False(image.isFaceLabeled(2));
			Assert.False(image.allFacesLabeled());
			Assert.False(image.allFacesNamed());
			// Both counts take faces with an index of 0 or more. Only face 0 has a label equal to
			// its identity, so one face is correct.
			Assert.Equal(2, image.getNumberFacesNamed());
			Assert.Equal(2, image.getNumberFacesLabeled());
			Assert.Equal(1, image.getNumberCorrectlyLabeledFaces());
			Assert.True(image.doesContainFaceIdentityIndex(1));
			Assert.False(image.doesContainFaceIdentityIndex(2));
			Assert.True(image.doesContainFaceLabelIndex(2));
			Assert.False(image.doesContainFaceLabelIndex(1));
			Assert.True(image.faceRelationshipIndex(1, 1, 0));

			ImageData done = new ImageData("b.jpg", "2006:05:04");
			done.addFace(Face(3, 3));
			Assert.True(done.allFacesLabeled());
			Assert.True(done.allFacesNamed());
		}

		[Fact]
		public void FaceRelationships()
		{
			// The faces are identity 0 labelled 0, identity 1 labelled 2, and identity 4
			// unlabelled with classification 5. The first argument is the identity to look up and
			// the second picks what to compare. For labels, the third picks wrong, right, none or
			// any, and other values test mere presence.
			ImageData image = new ImageData("a.jpg", "2006:05:04");
			image.addFace(Face(0, 0));
			image.addFace(Face(1, 2));
			FaceData unlabeled = Face(4, -1);
			unlabeled.setClassifiedIndex(5);
			image.addFace(unlabeled);

			// identity
			Assert.True(image.faceRelationshipIndex(4, 0, 0));
			Assert.False(image.faceRelationshipIndex(2, 0, 0));
			// label: wrong, right, none, any, and existence
			Assert.True(image.faceRelationshipIndex(1, 1, 0));
			Assert.False(image.faceRelationshipIndex(0, 1, 0));
			Assert.True(image.faceRelationshipIndex(0, 1, 1));
			Assert.False(image.faceRelationshipIndex(1, 1, 1));
			Assert.True(image.faceRelationshipIndex(4, 1, 2));
			Assert.False(image.faceRelationshipIndex(0, 1, 2));
			Assert.True(image.faceRelationshipIndex(1, 1, 3));
			Assert.False(image.faceRelationshipIndex(4, 1, 3));
			Assert.True(image.faceRelationshipIndex(4, 1, 9));
			Assert.False(image.faceRelationshipIndex(7, 1, 9));
			// classification, and fi < 0 scanning every face
			Assert.True(image.faceRelationshipIndex(4, 2, 0));
			Assert.False(image.faceRelationshipIndex(1, 2, 3));
			// With -1 as the first argument, any face may satisfy the test.
			Assert.True(image.faceRelationshipIndex(-1, 2, 3));
			Assert.True(image.faceRelationshipIndex(-1, 1, 0));
			// identity, label or classification
			Assert.True(image.faceRelationshipIndex(2, 3, 0));
			Assert.True(image.faceRelationshipIndex(5, 3, 0));
			Assert.False(image.faceRelationshipIndex(6, 3, 0));
			// Relation 4 gives false here even for identity 0, which is present.
			Assert.False(image.faceRelationshipIndex(0, 4, 0));
		}

		[Fact]
		public void WritesImagesAndFacesAsText()
		{
			ImageData image = new ImageData("a.jpg", "2006:05:04");
			FaceData face = Face(5, 6);
			face.setFaceScore(-7);
			face.setOwnerIndex(8);
			face.setIdentityName("Ann");
			face.setLabeledName("Bob");
			image.addFace(face);

			// The face line is the box corners, score, owner index, identity index and identity
			// name. print2 adds the labelled index and name, and print3 keeps only identity and
			// label.
			string line = "1\t2\t3\t4\t-7\t8\t5\tAnn";
			Assert.Equal(line, face.print());
			Assert.Equal(line + "\t6\tBob", face.print2());
			Assert.Equal("5\t6", face.print3());
			// Image dumps lead with the file name and date string, followed by one newline-ended
			// line per face.
			Assert.Equal("a.jpg\t2006:05:04\n" + line + "\n", image.print());
			Assert.Equal("a.jpg\t2006:05:04\n" + line + "\t6\tBob\n", image.print2());
			Assert.Equal("5\t6\n", image.print3());
		}
	}
}
