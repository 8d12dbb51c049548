/*
 * Exercises FaceData's labelling states and its face-to-face measures. A label comes from the
 * classification, from the identity, or by hand, and the labelled method records which. Method 1
 * means a promoted classification matched the identity. Method 2 means it did not, or
 * labelCorrectly overwrote it. Method 0 marks a manual label or a reset. Distances are checked on
 * small boxes and feature lists whose results can be worked by hand.
 */
using System;
using Xunit;
using WindowsApplication1;

namespace MathTime.Tests
{
	public class FaceDataTests
	{
		static FaceData Classified(int identity, int classified)
		{
			FaceData f = new FaceData();
			f.setIdentityIndex(identity);
			f.setIdentityName("Id" + identity);
			f.setClassifiedIndex(classified);
			f.setClassifiedName("Class" + classified);
			return f;
		}

		[Fact]
		public void LabelsAFace()
		{
			FaceData f = Classified(2, 2);
			Assert.Equal(1, f.promoteClassification());
			Assert.Equal(new[] { 2, 1 }, new[] { f.getLabeledIndex(), f.getLabeledMethod() });
			Assert.Equal("Class2", f.getLabeledName());

			// A quick label from promotion is cleared together with the classification;
			// LabellingRules shows that a manual label survives the same call.
			f.resetQuickLabel();
			Assert.Equal(-1, f.getLabeledIndex());
			Assert.Equal(-1, f.getClassifiedIndex());

			f = Classified(2, 3);
			// With classification 3 against identity 2, promoteCorrectClassification declines.
			// labelCorrectly then takes the identity and clears the classification.
			Assert.Equal(0, f.promoteCorrectClassification());
			Assert.Equal(1, f.labelCorrectly());
			Assert.Equal(new[] { 2, 2, -1 }, new[] { f.getLabeledIndex(), f.getLabeledMethod(), f.getClassifiedIndex() });
			Assert.Equal("Id2", f.getLabeledName());

			f = Classified(4, 4);
			Assert.Equal(1, f.promoteCorrectClassification());
			Assert.Equal(new[] { 4, 1 }, new[] { f.getLabeledIndex(), f.getLabeledMethod() });

			f = Classified(5, 6);
			Assert.Equal(1, f.labelManual());
			Assert.Equal(new[] { 5, 0, -1 }, new[] { f.getLabeledIndex(), f.getLabeledMethod(), f.getClassifiedIndex() });
			Assert.Equal(1, f.unlabelManual());
			Assert.Equal(-1, f.getLabeledIndex());

			f = Classified(7, 8);
			f.setLabeledIndex(8);
			f.resetLabel();
			Assert.Equal(new[] { -1, 0, -1 }, new[] { f.getLabeledIndex(), f.getLabeledMethod(), f.getClassifiedIndex() });
		}

		[Fact]
		public void LabellingRules()
		{
			FaceData wrong = Classified(2, 3);
			Assert.Equal(1, wrong.promoteClassification());
			Assert.Equal(new[] { 3, 2 }, new[] { wrong.getLabeledIndex(), wrong.getLabeledMethod() });

			// A labelled face is not promoted or labelled again.
			wrong.setClassifiedIndex(2);
			Assert.Equal(0, wrong.promoteClassification());
			Assert.Equal(0, wrong.promoteCorrectClassification());
			Assert.Equal(0, wrong.labelCorrectly());
			Assert.Equal(3, wrong.getLabeledIndex());

			// Without a classification nothing is labelled.
			FaceData none = Classified(2, -1);
			Assert.Equal(0, none.promoteClassification());
			Assert.Equal(0, none.labelCorrectly());
			Assert.Equal(-1, none.getLabeledIndex());

			FaceData manual = Classified(4, 4);
			manual.labelManual();
			manual.resetQuickLabel();
			Assert.Equal(4, manual.getLabeledIndex());
		}

		[Fact]
		public void ComparesTwoFaces()
		{
			FaceData a = new FaceData(0, 0, 6, 8), b = new FaceData(30, 40, 42, 56);
			foreach (double v in new[] { 1.0, 2.0, 3.0 }) { a.addFeature(v); a.addFeatureD(v); }
			foreach (double v in new[] { 4.0, 6.0, 9.0 }) { b.addFeature(v); b.addFeatureD(v); }
			a.setCaptureTime(new DateTime(2006, 5, 4, 3, 0, 0));
			b.setCaptureTime(new DateTime(2006, 5, 4, 5, 0, 0));
			int[] firstTwo = { 0, 1 };

			// Restricted to indices 0 and 1, the feature lists differ by (3, 4), so the distance
			// is 5. The two-hour capture gap leaves the D variant unchanged.
			Assert.Equal(5.0, a.getDistanceBetween(b, firstTwo), 9);
			Assert.Equal(5.0, a.getDistanceBetweenD(b, firstTwo), 9);
			// The box centres (3, 4) and (36, 48) are 33 and 44 apart, giving 55. The inter-eye
			// figure is a's box diagonal, sqrt(36 + 64) = 10, and b's diagonal of 20 gives the
			// scale of 2.
			Assert.Equal(55, a.distanceBetweenFaces(b));
			Assert.Equal(10.0, a.getInterEyeDistance(), 9);
			Assert.Equal(2.0, a.scaleBetweenFaces(b), 9);
			// A zero-sized calling face yields 0 instead of the result of dividing by its zero
			// diagonal.
			Assert.Equal(0.0, new FaceData(3, 3, 3, 3).scaleBetweenFaces(b));
		}

		[Fact]
		public void CaptureTimeBiasesTheDistance()
		{
			FaceData a = new FaceData(), b = new FaceData();
			a.addFeatureD(0.1);
			b.addFeatureD(0.3);
			int[] first = { 0 };
			DateTime t = new DateTime(2006, 5, 4, 3, 0, 0);

			a.setCaptureTime(t);
			b.setCaptureTime(t);
			// The feature gap is 0.2. Equal times triple it, five minutes apart shrinks it to a
			// fifth, and ten minutes leaves it as is. The fallback date that getImageTime gives a
			// malformed string also leaves it unchanged, whichever face carries it.
			Assert.Equal(0.6, a.getDistanceBetweenD(b, first), 9);
			b.setCaptureTime(t.AddMinutes(5));
			Assert.Equal(0.04, a.getDistanceBetweenD(b, first), 9);
			b.setCaptureTime(t.AddMinutes(10));
			Assert.Equal(0.2, a.getDistanceBetweenD(b, first), 9);
			b.setCaptureTime(new DateTime(1980, 1, 1));
			Assert.Equal(0.2, a.getDistanceBetweenD(b, first), 9);
			a.setCaptureTime(new DateTime(1980, 1, 1));
			Assert.Equal(0.2, a.getDistanceBetweenD(b, first), 9);
		}
	}
}
