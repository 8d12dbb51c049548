using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;

namespace WindowsApplication1
{
	// ***********************************************************
	// Two classes used to fill in details of an image
	//   Class Image Data stores the name/date of an image along with a collection 
	//   of all the faces inside the image. A list of faces is stored in the list
	//      faceList
	//   to move through various faces, each with their features, a specific face index is
	//   maintained.
	//
	//
	//************************************************************

	public class ImageData
	{
		private string imageName;
		private string imageDate;
		private int imageDiagPixels;
		private int activeFace;
		ArrayList faceList = new ArrayList(); // list of faces

		// initialize an image by its name
		// and its capture date
		public ImageData(string iName, string iDate)
		{
			imageName = iName;
			imageDate = iDate;
			activeFace = 0;
		}

		// return true if the date is a capture time and thus is "good" or
		// false if it is a number of milliseconds
		public bool hasGoodTime()
		{
			if (Char.IsNumber(imageDate[0]) == true) return true;
			return false;
		}


		// get the capture time  of all the Image from the Image Name
		public DateTime getImageTime()
		{
			int i;
			DateTime imageTime = new DateTime();
			string delimStr = ": \t\r\n";
			char[] delimiter = delimStr.ToCharArray();
			string[] tString = getImageDate().Split(delimiter);
			int[] tInts = new int[tString.Length];

			int j = 0;  // strip empty lines;
			for (i = 0; i < tString.Length; i++)
			{
				if (tString[i] != "")
				{
					tInts[j] = Convert.ToInt32(tString[i]);
					j++;
				}
			}
			if (j > 2)
			{
				if (j >= 6)
				{
					imageTime = new DateTime(tInts[0],
						tInts[1],
						tInts[2],
						tInts[3],
						tInts[4],
						tInts[5]);

				}
				else
				{
					imageTime = new DateTime(tInts[0],
						tInts[1],
						tInts[2]);
				}
			}
			return imageTime;
		}

		/// <summary>
		/// Unlike the version above, empty tokens are not skipped, so every token, including one
		/// between doubled delimiters, must parse as an integer. It returns 1980-01-01 when the
		/// first token has two or fewer characters.
		/// </summary>
		public DateTime getImageTime(string timeString)
		{
			int i;
			DateTime tmpDateTime = new DateTime(1980, 1, 1);
			string delimStr = ": \t\r\n";
			char[] delimiter = delimStr.ToCharArray();
			string[] tString = timeString.Split(delimiter);
			int[] tInts = new int[tString.Length];

			for (i = 0; i < tString.Length; i++)
			{
				tInts[i] = Convert.ToInt32(tString[i]);
			}

			// ********************** check for bad time...
			if (tString[0].Length > 2)
			{
				if (tString.Length >= 6)
				{
					tmpDateTime = new DateTime(
						tInts[0],
						tInts[1],
						tInts[2],
						tInts[3],
						tInts[4],
						tInts[5]);
				}
				else
				{
					tmpDateTime = new DateTime(
						tInts[0],
						tInts[1],
						tInts[2]);
				}

			}
			return tmpDateTime;
		}

		// get the diagonal count of the image (used for normalization and performance evaluation)
		public int getImageDiagPixels()
		{
			return imageDiagPixels;
		}
		
		public void setImageDiagPixels(int i)
		{
			imageDiagPixels = i;
		}

		// Set the name of an image (usually a file name path)
		public void setImageName(string iName)
		{
			imageName = iName;
		}

		// Set the date that an image was captured
		public void setImageDate(string iDate)
		{
			imageDate = iDate;
		}

		// Add a face to an image
		public void addFace(FaceData faceDat)
		{
			faceList.Add(faceDat);
		}

		// return the face index
		public FaceData getFace(int faceIndex)
		{
			FaceData fd = new FaceData();

			if (faceIndex < faceList.Count)
				fd = (FaceData)faceList[faceIndex];
			return fd;
		}

		/// <summary>
		/// Returns the first face with this identity, or a new unattached FaceData if none has it.
		/// </summary>
		public FaceData getFaceWithIdentity(int fi)
		{
			FaceData fd = new FaceData();
			for (int i = 0; i < faceList.Count; i++)
			{
				if (((FaceData)faceList[i]).getIdentityIndex() == fi)
				{
					return (FaceData)faceList[i];
				}
			}
			return fd;
		}

		public bool isFaceLabeled(int i)
		{
			if (((FaceData)faceList[i]).getLabeledIndex() == -1)
				return false;
			return true;
		}

		public bool allFacesLabeled()
		{
			for (int i = 0; i < faceList.Count; i++)
			{
				if (((FaceData)faceList[i]).getLabeledIndex() == -1)
					return false;
			}
			return true;
		}

		public bool allFacesNamed()
		{
			for (int i = 0; i < faceList.Count; i++)
			{
				if (((FaceData)faceList[i]).getIdentityIndex() == -1)
					return false;
			}
			return true;
		}

		public int getNumberFacesNamed()
		{
			int named_count = 0;
			for (int i = 0; i < faceList.Count; i++)
			{
				if (((FaceData)faceList[i]).getIdentityIndex() != -1)
					named_count++;
			}
			return named_count;
		}

		public int getNumberFacesLabeled()
		{
			int named_count = 0;
			for (int i = 0; i < faceList.Count; i++)
			{
				if (((FaceData)faceList[i]).getLabeledIndex() > -1)
					named_count++;
			}
			return named_count;
		}

		public string getActiveFaceName()
		{
			if (faceList.Count > activeFace)
				return ((FaceData)faceList[activeFace]).getIdentityName();
			return "Unknown";
		}

		public string getActiveFaceLabel()
		{
			if (faceList.Count > activeFace)
				return ((FaceData)faceList[activeFace]).getLabeledName();
			return "Unknown";
		}

		public int getActiveFaceIdentityIndex()
		{
			if (faceList.Count > activeFace)
				return ((FaceData)faceList[activeFace]).getIdentityIndex();
			return -1;
		}

		public string getActiveFaceOwnerName()
		{
			if (faceList.Count > activeFace)
				return ((FaceData)faceList[activeFace]).getOwnerName();
			return "Unknown";
		}

		public int getActiveFaceOwnerIndex()
		{
			if (faceList.Count > activeFace)
				return ((FaceData)faceList[activeFace]).getOwnerIndex();
			return -1;
		}

		public void setActiveFaceName(string s)
		{
			if (faceList.Count > activeFace)
				((FaceData)faceList[activeFace]).setIdentityName(s);
		}

		public void setActiveFaceIdentityIndex(int i)
		{
			if (faceList.Count > activeFace)
				((FaceData)faceList[activeFace]).setIdentityIndex(i);
		}

		public void setActiveFaceLabelName(string s)
		{
			if (faceList.Count > activeFace)
				((FaceData)faceList[activeFace]).setLabeledName(s);
		}

		public void setActiveFaceLabelIndex(int i)
		{
			if (faceList.Count > activeFace)
				((FaceData)faceList[activeFace]).setLabeledIndex(i);
		}

		public void setActiveFaceOwnerName(string s)
		{
			if (faceList.Count > activeFace)
				((FaceData)faceList[activeFace]).setOwnerName(s);
		}

		public void setActiveFaceOwnerIndex(int i)
		{
			if (faceList.Count > activeFace)
				((FaceData)faceList[activeFace]).setOwnerIndex(i);
		}

		/// <summary>
		/// Advances with wrap-around: with 3 faces, index 2 goes to 0. With no faces it stays at 0.
		/// </summary>
		public int gotoNextFace()
		{
			if (activeFace < faceList.Count)
				activeFace++;
			if (activeFace == faceList.Count)
				activeFace = 0;
			return activeFace;
		}

		/// <summary>
		/// With no faces this sets -1.
		/// </summary>
		public int activateLastFace()
		{
			activeFace = faceList.Count - 1;
			return activeFace;
		}

		public FaceData getNextFace()
		{
			FaceData fd = new FaceData();

			if (activeFace < faceList.Count)
				activeFace++;
			if (activeFace == faceList.Count)
				activeFace = 0;
			if (activeFace < faceList.Count)
				fd = (FaceData)faceList[activeFace];

			return fd;
		}

		public FaceData getActiveFace()
		{
			FaceData fd = new FaceData();

			if (activeFace < faceList.Count)
				fd = (FaceData)faceList[activeFace];
			return fd;
		}

		public void setActiveFace(FaceData f)
		{
			if (activeFace < faceList.Count)
			{
				faceList[activeFace] = f;
			}
		}

		public int getActiveFaceIndex()
		{
			return activeFace;
		}

		// Return the number of faces in the collection
		public int getNumberFaces()
		{
			return faceList.Count;
		}

		// Return the name of an Image
		public string getImageName()
		{
			return imageName;
		}

		// Return the capture date of an Image
		public string getImageDate()
		{
			return imageDate;
		}

		/// <summary>
		/// Reads the active face without a bounds check, so the image must hold at least one face.
		/// </summary>
		public double getFeature(int index)
		{
			double f = 0.0;
			f = ((FaceData)faceList[activeFace]).getFeature(index);
			return f;
		}

		// print the image data to a string (SlowString for clarity)
		public string print()
		{
			string SlowStr = "";
			int i;
			SlowStr += imageName + "\t" + imageDate + "\n";
			for (i = 0; i < faceList.Count; i++)
			{
				SlowStr += ((FaceData)faceList[i]).print();
				SlowStr += "\n";
			}
			return SlowStr;

		}

		// print the image data to a string (SlowString for clarity)
		public string print2()
		{
			string SlowStr = "";
			int i;
			SlowStr += imageName + "\t" + imageDate + "\n";
			for (i = 0; i < faceList.Count; i++)
			{
				SlowStr += ((FaceData)faceList[i]).print2();
				SlowStr += "\n";
			}
			return SlowStr;

		}

		// print the image data to a string (SlowString for clarity)
		public string print3()
		{
			string SlowStr = "";
			for (int i = 0; i < faceList.Count; i++)
			{
				SlowStr += ((FaceData)faceList[i]).print3();
				SlowStr += "\n";
			}
			return SlowStr;

		}


		public bool doesContainFaceIdentityIndex(int fi)
		{
			for (int i = 0; i < faceList.Count; i++)
			{
				if (((FaceData)faceList[i]).getIdentityIndex() == fi)
				{
					return true;
				}
			}
			return false;
		}

		public bool doesContainFaceLabelIndex(int fi)
		{
			for (int i = 0; i < faceList.Count; i++)
			{
				if (((FaceData)faceList[i]).getLabeledIndex() == fi)
				{
					return true;
				}
			}
			return false;
		}


		/// <summary>
		/// Faces without a true identity (-1) are never counted as correct, even when both indices
		/// are -1.
		/// </summary>
		public int getNumberCorrectlyLabeledFaces()
		{
			int count = 0;
			for (int i = 0; i < faceList.Count; i++)
			{
				int trueIndex = ((FaceData)faceList[i]).getIdentityIndex();
				int labelIndex = ((FaceData)faceList[i]).getLabeledIndex();
				if ((trueIndex > -1) && (trueIndex == labelIndex))
					count++;
			}
			return count;
		}

		/// <summary>
		/// relationship 0 matches the true identity. relationship 1 tests the label and 2 tests the
		/// classifier guess, among faces whose identity is fi, or among all faces when fi &lt; 0.
		/// relationship 3 matches identity, label or guess. Any other relationship value returns
		/// false.
		/// </summary>
		public bool faceRelationshipIndex(int fi, int relationship, int correctness)
		{
			// check if at least one face has relationship to face fi (as specified by relationship and correctness flags)

			if (relationship == 0)  // check for identity
			{
				// check for existince of Identity
				for (int i = 0; i < faceList.Count; i++)
				{
					if (((FaceData)faceList[i]).getIdentityIndex() == fi)
					{
						return true;
					}
				}
				return false;
			}
			if ((relationship == 1) || (relationship == 2))  // check for classified or labeled
			{
				// scan for classified or labeled items
				for (int i = 0; i < faceList.Count; i++)
				{
					int trueID = ((FaceData)faceList[i]).getIdentityIndex();
					if ((trueID == fi) || (fi < 0))  // we are searching for existance of identity
					{
						int annotatedID;
						if (relationship == 1)  // labeled test
							annotatedID = ((FaceData)faceList[i]).getLabeledIndex();
						else  // classified test
							annotatedID = ((FaceData)faceList[i]).getClassifiedIndex();

						// correctness 0 means annotated but wrong, 1 means equal to the identity,
						// 2 means not annotated, 3 means annotated, and any other value means the
						// face exists. With 1, an unannotated face of unknown identity (-1 == -1)
						// also matches.
						if (correctness == 0)  // incorrect test
						{
							if ((annotatedID != trueID) && (annotatedID >= 0))
								return true;
						}
						else if (correctness == 1)  // correct test
						{
							if (annotatedID == trueID)
								return true;
						}
						else if (correctness == 2)  // no test
						{
							if (annotatedID < 0)
								return true;
						}
						else if (correctness == 3)  // yes test
						{
							if (annotatedID >= 0)
								return true;
						}
						else
							return true;   // just test for existance

					}
				}
				return false;
			}
			if (relationship == 3)  // operate on either (don't care about label status)
			{
				// scan for classified or labeled items
				for (int i = 0; i < faceList.Count; i++)
				{
					if (((FaceData)faceList[i]).getIdentityIndex() == fi)
					{
						return true;
					}
					if (((FaceData)faceList[i]).getLabeledIndex() == fi)
					{
						return true;
					}
					if (((FaceData)faceList[i]).getClassifiedIndex() == fi)
					{
						return true;
					}
				}
				return false;
			}
			return false;
		}


	}

	// ***********************************************************
	// Class FaceData
	//   The class face data is used to create a list of faces in an image stored in the class "ImageData"
	//   A face is represented by a point x, point y (pt1x and pt1y) as well as a diagonal x,y (pt2x and pt2y)
	//
	public class FaceData
	{
		private int pt1x, pt1y, pt2x, pt2y; // location of face
		int faceScore;  // face classifier score
		int faceClass;  // face classification decision
		int identityIndex;
		int ownerIndex;
		string identityName;
		string ownerName;
		int labeledIndex;
		string labeledName;
		int labeledMethod;

		int classifiedIndex;
		string classifiedName;
		double classifiedProb;

		DateTime captureTime;  // day and time of capture


		double[] features;  // list of features (DOUBLE VALUED)
		ArrayList featureList = new ArrayList();  // list of features

		// initialize a face to an unknown (not inspected yet)
		public FaceData()
		{
			// Our Var
			faceScore = -1;
			faceClass = 0;
			// unknown
			identityIndex = -1;
			identityName = "NotInspectedYet";
			// labeling
			labeledIndex = -1; // someone other than us (contrast with identityIndex: us)
			labeledName = "Not Labeled";
			labeledMethod = 0;    // is this too loose (mannual, inhereted, classified?)

			// classified items
			classifiedIndex = -1;
			classifiedName = "Not Classified";
			classifiedProb = 0.0;

			// initialize array to size 0
			features = new double[0];

		}

		// initialize a face by setting the two points
		public FaceData(int p1x, int p1y, int p2x, int p2y)
		{
			// Our stuff
			faceScore = -1;
			faceClass = 0;
			// unknown
			identityIndex = -1;
			identityName = "NotInspectedYet";

			pt1x = p1x;
			pt1y = p1y;
			pt2x = p2x;
			pt2y = p2y;

			// labeling
			labeledIndex = -1; // someone other than us (contrast with identityIndex: us)
			labeledName = "Not Labeled";
			labeledMethod = 0;    // is this too loose (mannual, inhereted, classified?)
								  // classified items
			classifiedIndex = -1;
			classifiedName = "Not Classified";
			classifiedProb = 0.0;

			// initialize array to size 0
			features = new double[0];

		}

		// Return a "distance" (based on features) between two faces
		public double getDistanceBetweenD(FaceData fd, int[] fList)
		{
			double d = 0.0;
			int i;
			for (i = 0; i < fList.Length; i++)
				d += (fd.getFeatureD(fList[i]) - this.features[fList[i]]) * (fd.getFeatureD(fList[i]) - this.features[fList[i]]);
			d = Math.Sqrt(d);

			// add time bias
			// if two faces occured after one another
			// irrespective of the spatial location
			// bias the distance

			int iHasGoodTime;
			int iHasGoodTime2;
			DateTime t2 = fd.getDateTime();
			// 1980-01-01 is the "no time" value that getImageTime(string) returns. Only an exact
			// match counts as missing; a default DateTime of year 1 still counts as a time.
			DateTime t1 = this.captureTime;
			DateTime t3 = new DateTime(1980, 1, 1);
			TimeSpan ts = new TimeSpan();

			iHasGoodTime2 = t2.CompareTo(t3);
			iHasGoodTime = t1.CompareTo(t3);

			if (iHasGoodTime != 0 && iHasGoodTime2 != 0)
			{
				int comp = t1.CompareTo(t2);
				// bias distance by amount of time between captures...

				if (comp == -1)
				{
					// t1 is earlier (thus bias this)
					ts = t2 - t1;
				}
				else if (comp == 1)
				{
					ts = t1 - t2;
					// bias fd
				}
				this.distanceBetweenFaces(fd);
				// Faces captured in the same second are pushed apart by 0.4, since they are more
				// likely to be different people in one shot.
				if (ts.TotalSeconds == 0)
					d += 0.4;
				// Close matches taken within 10 minutes are pulled closer by squaring, so 0.2
				// becomes 0.04. A zero span never reaches this step because of the strict > 0.0
				// test.
				if (ts.TotalSeconds < 600.0 && ts.TotalSeconds > 0.0 && d < 0.3)
				{
					// increase closness... 
					d = Math.Pow(d, 2.0);
				}
			}
			return d;
		}


		public double getDistanceBetween(FaceData fd, int[] fList)
		{
			double d = 0.0;
			double f1, f2;
			int i;
			for (i = 0; i < fList.Length; i++)
			{
				f1 = fd.getFeature(fList[i]);
				f2 = (double)this.featureList[fList[i]];
				d += (f1 - f2) * (f1 - f2);
			}
			d = Math.Sqrt(d);

			return d;
		}

		public void setCaptureTime(DateTime d)
		{
			captureTime = d;
		}


		public DateTime getDateTime()
		{
			return captureTime;
		}

		/// <summary>
		/// Each call copies the whole array, so adding n features costs O(n²) copies.
		/// </summary>
		public void addFeatureD(double f)
		{
			// inneficient way to add to vector...
			int len1 = features.Length;
			double[] featTemp = new double[len1 + 1];
			int i;

			for (i = 0; i < len1; i++)
			{
				featTemp[i] = this.features[i];
			}
			this.features = new double[len1 + 1];
			for (i = 0; i < len1; i++)
			{
				this.features[i] = featTemp[i];
			}
			this.features[len1] = f;
		}

		public void addFeature(double f)
		{
			this.featureList.Add(f);
		}


		public double getFeatureD(int index)
		{
			double d = 0;
			int len1 = features.Length;
			if (index < len1)
				d = this.features[index];
			return d;
		}

		public double getFeature(int index)
		{
			double d = 0;
			if (index < this.featureList.Count)
				d = (double)this.featureList[index];
			return d;
		}

		public int getNumberFeaturesD()
		{
			return this.features.Length;
		}

		public int getNumberFeatures()
		{
			return this.featureList.Count;
		}

		public void setOwnerName(string n)
		{
			this.ownerName = n;
		}

		public void setIdentityName(string n)
		{
			this.identityName = n;
		}

		public void setPoints(int p1x, int p1y, int p2x, int p2y)
		{
			pt1x = p1x;
			pt1y = p1y;
			pt2x = p2x;
			pt2y = p2y;
		}

		// get the distance between two faces (in pixel coordinates)
		public int distanceBetweenFaces(FaceData fd2)
		{

			double xCent1 = (this.pt1x + this.pt2x) / 2.0;
			double yCent1 = (this.pt1y + this.pt2y) / 2.0;
			double xCent2 = (fd2.pt1x + fd2.pt2x) / 2.0;
			double yCent2 = (fd2.pt1y + fd2.pt2y) / 2.0;
			double dist = Math.Sqrt((xCent2 - xCent1) * (xCent2 - xCent1) + (yCent2 - yCent1) * (yCent2 - yCent1));
			int dist2 = (int)(dist + 0.5);
			return dist2;
		}


		// get the distance between the two points of the face (in pixel coordinates)
		public double getInterEyeDistance()
		{
			double temp = Math.Sqrt((pt1x - pt2x) * (pt1x - pt2x) + (pt1y - pt2y) * (pt1y - pt2y));
			return temp;
		}

		// get the scale between two faces...
		public double scaleBetweenFaces(FaceData fd2)
		{
			double size1 = this.getInterEyeDistance();
			double size2 = fd2.getInterEyeDistance();
			if (size1 < 0.1)
			{
				return 0.0;
			}
			double scale = size2 / size1;
			return scale;
		}

		// label a face with a name from a selected list
		public int promoteClassification()
		{
			// check if image already has a label
			if (this.labeledIndex >= 0)
			{
				return 0;
			}

			// check if classification does not exist.
			if (this.classifiedIndex < 0)
			{
				return 0;
			}

			// set the label to classified name
			this.labeledIndex = this.classifiedIndex;
			this.labeledName = this.classifiedName;
			if (this.classifiedIndex == this.identityIndex)
				this.labeledMethod = 1;
			else
				this.labeledMethod = 2;
			return 1;
		}


		/// <summary>
		/// Like promoteClassification, but it labels only when the classification equals the true
		/// identity.
		/// </summary>
		public int promoteCorrectClassification()
		{
			// check if image already has a label
			if (this.labeledIndex >= 0)
			{
				return 0;
			}

			// check if classification does not exist.
			if (this.classifiedIndex < 0)
			{
				return 0;
			}

			// check if classified label is the same name as the identity
			if (this.classifiedIndex != this.identityIndex)
				return 0;


			// set the label to classified name
			this.labeledIndex = this.classifiedIndex;
			this.labeledName = this.classifiedName;
			this.labeledMethod = 1;
			return 1;
		}


		// reset the label
		public void resetLabel()
		{
			this.labeledIndex = -1;
			this.labeledName = "Not Labeled";
			this.labeledMethod = 0;

			this.classifiedIndex = -1;
			this.classifiedName = "Not Classified";
			this.classifiedProb = 0.0;
		}

		// reset the label, but only if we previously labeled it
		public void resetQuickLabel()
		{
			// check if image already has a label
			if (this.labeledMethod == 0)
			{
				return;
			}

			this.labeledIndex = -1;
			this.labeledName = "Not Labeled";
			this.labeledMethod = 0;

			this.classifiedIndex = -1;
			this.classifiedName = "Not Classified";
			this.classifiedProb = 0.0;
		}

		// label a face with a name from a selected list (only label if the prediction is correct)
		public int labelCorrectly()
		{
			// check if the classifier has labeled this face
			if (this.classifiedIndex < 0)
			{
				return 0;
			}

			// check if image already has a label
			if (this.labeledIndex >= 0)
			{
				return 0;
			}

			// promote only if the classified name is the same as the labeled name...
			if (this.classifiedIndex == this.identityIndex)
			{
				this.labeledMethod = 1;
			}
			else
			{
				this.labeledMethod = 2;
				this.classifiedIndex = -1;
				this.classifiedName = "Not Classified";
			}

			this.labeledIndex = this.identityIndex;
			this.labeledName = this.identityName;
			return 1;
		}


		/// <summary>
		/// Overwrites any label and clears the classification. Method 0 means resetQuickLabel
		/// leaves this label alone.
		/// </summary>
		public int labelManual()
		{
			this.labeledIndex = this.identityIndex;
			this.labeledName = this.identityName;
			this.labeledMethod = 0;

			// remove existing classification(s)
			this.classifiedIndex = -1;
			this.classifiedName = "Not Classified";
			return 1;
		}

		public int unlabelManual()
		{
			this.labeledIndex = -1;
			this.labeledName = "NotLabeled";
			this.labeledMethod = 0; // no label..
			return 1;
		}



		// set the face score 
		public void setFaceScore(int n)
		{
			this.faceScore = n;
		}

		// set the face classification decision
		public void setFaceClass(int n)
		{
			this.faceClass = n;
		}

		// set the face identity
		public void setIdentityIndex(int n)
		{
			this.identityIndex = n;
		}

		public void setOwnerIndex(int n)
		{
			this.ownerIndex = n;
		}

		public string getOwnerName()
		{
			return this.ownerName;
		}

		public string getIdentityName()
		{
			return this.identityName;
		}

		// get the top left x-component of the face box
		public int getPointPt1x()
		{
			return pt1x;
		}

		// get the top left y-component of the face box
		public int getPointPt1y()
		{
			return pt1y;
		}

		// get the bottom right x-component of the face box
		public int getPointPt2x()
		{
			return pt2x;
		}

		// get the bottom right y-component of the face box
		public int getPointPt2y()
		{
			return pt2y;
		}

		// get the face classifier score of a face
		public int getFaceScore()
		{
			return faceScore;
		}

		// get the classification decision
		public int getFaceClass()
		{
			return faceClass;
		}

		// get the identity of a person in a face (-1) is unassigned
		public int getIdentityIndex()
		{
			return identityIndex;
		}

		// get the owner index of a face
		public int getOwnerIndex()
		{
			return ownerIndex;
		}


		// set who manually labeled a person;
		public void setLabeledIndex(int i)
		{
			this.labeledIndex = i;
		}

		public void setLabeledMethod(int i)
		{
			this.labeledMethod = i;
		}

		public void setClassifiedIndex(int i)
		{
			this.classifiedIndex = i;
		}

		public void setClassifiedProb(double i)
		{
			this.classifiedProb = i;
		}

		public void setLabeledName(string i)
		{
			this.labeledName = i;
		}

		public void setClassifiedName(string i)
		{
			this.classifiedName = i;
		}

		// get the label of a person in a face (-1) is unassigned
		public int getLabeledIndex()
		{
			return this.labeledIndex;
		}

		// get the method by which a face was labeled
		public int getLabeledMethod()
		{
			return this.labeledMethod;
		}

		public int getClassifiedIndex()
		{
			return this.classifiedIndex;
		}

		public double getClassifiedProb()
		{
			return this.classifiedProb;
		}

		public string getLabeledName()
		{
			return this.labeledName;
		}

		public string getClassifiedName()
		{
			return this.classifiedName;
		}

		// Face printing functions
		public string print()
		{
			string SlowStr = "";
			SlowStr = pt1x +
				"\t" + pt1y +
				"\t" + pt2x +
				"\t" + pt2y +
				"\t" + faceScore +
				"\t" + ownerIndex +
				"\t" + identityIndex +
				"\t" + identityName;

			return SlowStr;
		}

		// Face printing functions
		public string print2()
		{
			string SlowStr = "";
			SlowStr = pt1x +
				"\t" + pt1y +
				"\t" + pt2x +
				"\t" + pt2y +
				"\t" + faceScore +
				"\t" + ownerIndex +
				"\t" + identityIndex +
				"\t" + identityName +
				"\t" + labeledIndex +
				"\t" + labeledName;

			return SlowStr;
		}

		// Face printing functions
		public string print3()
		{
			string SlowStr = "";
			SlowStr += identityIndex + "\t" + labeledIndex;

			return SlowStr;
		}

	}

	// PersonData
	// data kept for one person
	public class PersonData
	{
		int index;
		int actualIndex;
		int occurances;
		string name;
		string actualName;
		double probability;
		double probNGivenNm1;

		double[] probMarkov;

		// initialize with an actual index and name
		public PersonData(int ai, string an)
		{
			index = -1;
			name = "NotKnown";
			actualName = an;
			actualIndex = ai;
			occurances = 0;

			probability = 0.0;
			probNGivenNm1 = 0.0;

			// Six slots, one per time range.
			probMarkov = new double[6];  // number of different range
		}

		// set the index
		public void setIndex(int i)
		{
			index = i;
		}

		public void setActualIndex(int i)
		{
			actualIndex = i;
		}

		// set the number of occurances
		public void setOccurances(int i)
		{
			occurances = i;
		}

		// set the name
		public void setName(string i)
		{
			name = i;
		}

		public void setActualName(string i)
		{
			actualName = i;
		}

		public void setProbability(double i)
		{
			probability = i;
		}

		public void setProbNGivenNm1(double i)
		{
			probNGivenNm1 = i;
		}

		// get the actual name
		public string getActualName()
		{
			return actualName;
		}

		public int getActualIndex()
		{
			return actualIndex;
		}

		// get the name
		public string getName()
		{
			return name;
		}

		public int getOccurances()
		{
			return this.occurances;
		}


		// get the index
		public int getIndex()
		{
			return index;
		}

		/// <summary>
		/// True when the assigned index equals the actual index, including when both are still -1.
		/// </summary>
		public bool isCorrect()
		{
			if (index == actualIndex)
			{
				return true;
			}
			return false;
		}

		public double getProbability()
		{

			return this.probability;
		}

		public double getProbNGivenNm1()
		{
			return this.probNGivenNm1;
		}

		public void addOccurance()
		{
			occurances++;
		}


		public string print()
		{
			string SlowStr = "";
			SlowStr = index +
				"\t" + name +
				"\t" + occurances;
			return SlowStr;
		}
	}

	// class to compute person stuff...
	public class PersonStats
	{
		public PersonStats()
		{
		}

		public string BigramToString(ArrayList images, ArrayList people)
		{
			int[,] bigram;
			string SlowStr = "";
			int numImages = images.Count;
			int numPeople = people.Count;
			bigram = new int[numPeople, numPeople];
			for (int i = 0; i < numPeople; i++)
			{
				for (int j = 0; j < numPeople; j++)
				{
					bigram[i, j] = ComputeBigramFrequency(images, people, i, j);
					SlowStr += "\t" + bigram[i, j];
				}
				SlowStr += "\n";
			}
			return SlowStr;
		}

		public int numberFacesDetected(ArrayList images, ArrayList people)
		{
			int numImages = images.Count;
			int numFaces;
			int totalFaces;
			int fScore;
			totalFaces = 0;
			int numPeople = people.Count;
			for (int i = 0; i < numImages; i++)
			{
				numFaces = ((ImageData)images[i]).getNumberFaces();
				for (int j = 0; j < numFaces; j++)
				{
					fScore = ((ImageData)images[i]).getFace(j).getFaceScore();
					int index = ((ImageData)images[i]).getFace(j).getIdentityIndex();
					// Counts only faces that have an identity and a score below -5.
					if ((fScore < -5) && (index >= 0))  // this measure counts scores below -5 (weak classifier)
					{
						totalFaces++;
					}
				}
			}
			return totalFaces;
		}

		public int numberFacesLabeled(ArrayList images, ArrayList people)
		{
			int numImages = images.Count;
			int numFaces;
			int totalFaces;
			int fScore;
			int fCorresponding;
			totalFaces = 0;
			int numPeople = people.Count;
			for (int i = 0; i < numImages; i++)
			{
				numFaces = ((ImageData)images[i]).getNumberFaces();
				for (int j = 0; j < numFaces; j++)
				{
					fScore = ((ImageData)images[i]).getFace(j).getFaceScore();
					fCorresponding = ((ImageData)images[i]).getFace(j).getIdentityIndex();
					if (fCorresponding >= 0)
					{
						totalFaces++;
					}
				}
			}
			return totalFaces;
		}


		public string ComputeTimeStats(ArrayList images, ArrayList people, int personIndex, int tSecLo, int tSecHi)
		{
			// Returns one line per qualifying pair: person index, seconds between the two images,
			// centre shift as a fraction of the image diagonal, and face scale ratio. A person
			// whose index matches no PersonData.getIndex() gives an empty string.
			string outString = "";
			int numImages = images.Count;
			int numPeople = people.Count;
			int numImagesPassed = 0;
			int numIntervalsPassed = 0;
			int tInds = -1; // index of the given person in the list
					// check for the given person
			for (int i = 0; i < numPeople; i++)
			{
				if (((PersonData)people[i]).getIndex() == personIndex)
				{
					tInds = i;
				}
			}
			if (tInds == -1)
			{
				// this person does not exists (not sure how this could happen)
				return outString;
			}
			bool hasGoodTime1;
			bool hasGoodTime2;
			FaceData f1 = new FaceData();
			FaceData f2 = new FaceData();
			DateTime tImage1 = new DateTime();
			DateTime tImage2 = new DateTime();
			TimeSpan tSpan = new TimeSpan();
			// Only consecutive images in list order are paired, so the list order sets which
			// transitions are measured. The loop stops at numImages - 1 because image i + 1 is
			// always read.
			for (int i = 0; i < numImages - 1; i++)
			{
				// check if image i contains an instance of this person
				if (((ImageData)images[i]).doesContainFaceIdentityIndex(personIndex))
				{
					f1 = ((ImageData)images[i]).getFaceWithIdentity(personIndex);
					hasGoodTime1 = ((ImageData)images[i]).hasGoodTime();
					// When an image has no good time, the previous tImage value is kept. The
					// window test can then pass on a stale time, so both hasGoodTime flags are
					// checked again before counting.
					if (hasGoodTime1)
						tImage1 = ((ImageData)images[i]).getImageTime();

					hasGoodTime2 = ((ImageData)images[i + 1]).hasGoodTime();
					if (hasGoodTime2)
						tImage2 = ((ImageData)images[i + 1]).getImageTime();

					// check the time
					tSpan = tImage2 - tImage1;
					// The window is half-open, from tSecLo inclusive to tSecHi exclusive. A
					// negative span, where the next image is earlier, fails any window with a
					// non-negative tSecLo.
					if ((tSpan.TotalSeconds >= tSecLo) && (tSpan.TotalSeconds < tSecHi))
					{
						if (hasGoodTime1)
						{
							if (hasGoodTime2)
							{
								// image i + 1 is withing the desired range
								// update statistics
								numImagesPassed++;

								// image index i and i + 1 is a valid transition
								// compute the absolute distance and ratio of the faces
								if (((ImageData)images[i + 1]).doesContainFaceIdentityIndex(personIndex))
								{
									f2 = ((ImageData)images[i + 1]).getFaceWithIdentity(personIndex);
									int pixelsDiag = ((ImageData)images[i]).getImageDiagPixels();  // get the diagonal count
									// Falls back to the first image's diagonal and then to 1. With
									// 1, dist stays in raw pixels rather than a fraction.
									if (pixelsDiag == 0)
										pixelsDiag = ((ImageData)images[0]).getImageDiagPixels();
									if (pixelsDiag == 0)
										pixelsDiag = 1;  // avoid division by zero
									// Example: centres 50 pixels apart on a 500-pixel diagonal
									// give 0.100.
									double dist = (double)(f1.distanceBetweenFaces(f2)) / (double)pixelsDiag;
									double scale = f1.scaleBetweenFaces(f2);
									numIntervalsPassed++;
									string tString = string.Format("{0:f3}\t{1:f3}", dist, scale);
									outString += personIndex + "\t" + tSpan.TotalSeconds.ToString() + "\t" + tString + "\n";
								}
							}
						}
					}
				}
			}

			return outString;
		}


		public double ComputeProbMarkov(ArrayList images, ArrayList people, int personIndex, int tSecLo, int tSecHi)
		{
			// Fraction of timed transitions that keep the person. If 4 pairs fall in the window
			// with the person in image i, and 3 of them also have the person in i + 1, the result
			// is 0.75. It returns 0.0 when no pair qualifies or the person index is not found.
			int numImages = images.Count;
			int numPeople = people.Count;
			double probability = 0.0;
			int numImagesPassed = 0;
			int numIntervalsPassed = 0;
			int tInds = -1; // index of the given person in the list
							// check for the given person
			for (int i = 0; i < numPeople; i++)
			{
				if (((PersonData)people[i]).getIndex() == personIndex)
				{
					tInds = i;
				}
			}
			if (tInds == -1)
			{
				// this person does not exists (not sure how this could happen)
				return 0.0;
			}
			bool hasGoodTime1;
			bool hasGoodTime2;
			DateTime tImage1 = new DateTime();
			DateTime tImage2 = new DateTime();
			TimeSpan tSpan = new TimeSpan();
			for (int i = 0; i < numImages - 1; i++)
			{
				// check if image i contains an instance of this person
				if (((ImageData)images[i]).doesContainFaceIdentityIndex(personIndex))
				{
					hasGoodTime1 = ((ImageData)images[i]).hasGoodTime();
					if (hasGoodTime1)
						tImage1 = ((ImageData)images[i]).getImageTime();

					hasGoodTime2 = ((ImageData)images[i + 1]).hasGoodTime();
					if (hasGoodTime2)
						tImage2 = ((ImageData)images[i + 1]).getImageTime();

					// check the time
					tSpan = tImage2 - tImage1;
					if ((tSpan.TotalSeconds >= tSecLo) && (tSpan.TotalSeconds < tSecHi))
					{
						if (hasGoodTime1)
						{
							if (hasGoodTime2)
							{
								// image i + 1 is within the desired range
								// update statistics
								numImagesPassed++;
								if (((ImageData)images[i + 1]).doesContainFaceIdentityIndex(personIndex))
								{
									numIntervalsPassed++;
								}
							}
						}
					}
				}
			}
			if (numImagesPassed > 0)
			{
				probability = ((double)numIntervalsPassed) / ((double)numImagesPassed);
			}
			return probability;
		}

		public string ComputeProbMarkov2(ArrayList images, ArrayList people, int tSecLo, int tSecHi)
		{
			int numImages = images.Count;
			int numPeople = people.Count;
			string probability;
			int numImagesPassed = 0;
			int numIntervalsPassed = 0;
			bool hasGoodTime1;
			bool hasGoodTime2;
			DateTime tImage1 = new DateTime();
			DateTime tImage2 = new DateTime();
			TimeSpan tSpan = new TimeSpan();
			// The same image pair is counted once for every person present in image i, so a pair
			// with two people adds 2 to numImagesPassed.
			for (int i1 = 0; i1 < numPeople; i1++)
			{
				for (int i = 0; i < numImages - 1; i++)
				{
					// check if image i contains an instance of this person
					if (((ImageData)images[i]).doesContainFaceIdentityIndex(i1))
					{
						hasGoodTime1 = ((ImageData)images[i]).hasGoodTime();
						if (hasGoodTime1)
							tImage1 = ((ImageData)images[i]).getImageTime();

						hasGoodTime2 = ((ImageData)images[i + 1]).hasGoodTime();
						if (hasGoodTime2)
							tImage2 = ((ImageData)images[i + 1]).getImageTime();

						// check the time
						tSpan = tImage2 - tImage1;
						if ((tSpan.TotalSeconds >= tSecLo) && (tSpan.TotalSeconds < tSecHi))
						{
							if (hasGoodTime1)
							{
								if (hasGoodTime2)
								{
									// image i + 1 is within the desired range
									// update statistics
									numImagesPassed++;
									if (((ImageData)images[i + 1]).doesContainFaceIdentityIndex(i1))
									{
										numIntervalsPassed++;
									}
								}
							}
						}
					}
				}
			}
			probability = numImagesPassed + "\t" + numIntervalsPassed;
			return probability;
		}

		// probability that person p1 appears in an image given that person p2 appears in it
		public double ComputeProbabilityBigram(ArrayList images, ArrayList people, int p1, int p2)
		{
			int numImages = images.Count;
			int numPeople = people.Count;
			int numImagesPassed = 0;
			int numIntervalsPassed = 0;
			double probability = 0.0;
			for (int i = 0; i < numImages; i++)
			{
				if (((ImageData)images[i]).doesContainFaceIdentityIndex(p2))
				{
					numImagesPassed++;
					if (((ImageData)images[i]).doesContainFaceIdentityIndex(p1))
					{
						numIntervalsPassed++;
					}
				}
			}
			if (numImagesPassed == 0)
			{
				return 0.0;
			}
			probability = (double)numIntervalsPassed / (double)numImagesPassed;
			return probability;
		}

		// count the images that contain both person p1 and person p2
		public int ComputeBigramFrequency(ArrayList images, ArrayList people, int p1, int p2)
		{
			int numImages = images.Count;
			int numPeople = people.Count;
			int numImagesPassed = 0;
			for (int i = 0; i < numImages; i++)
			{
				if (
					(((ImageData)images[i]).doesContainFaceIdentityIndex(p2)) &&
					(((ImageData)images[i]).doesContainFaceIdentityIndex(p1))
				)
				{
					numImagesPassed++;
				}
			}

			return numImagesPassed;
		}

		// probability that a person appears in an image
		public double ComputeProbabilityOfAppearing(ArrayList images, ArrayList people, int personIndex)
		{
			int numImages = images.Count;
			int numPeople = people.Count;
			double probability = 0.0;
			int numImagesPassed = 0;
			int tInds = -1; // index of the given person in the list
							// check for the given person
			for (int i = 0; i < numPeople; i++)
			{
				if (((PersonData)people[i]).getIndex() == personIndex)
				{
					tInds = i;
				}
			}
			if (tInds == -1)
			{
				// this person does not exists (not sure how this could happen)
				return 0.0;
			}
			for (int i = 0; i < numImages; i++)
			{
				if (((ImageData)images[i]).doesContainFaceIdentityIndex(personIndex))
				{
					numImagesPassed++;
				}
			}
			if (numImagesPassed > 0)
			{
				probability = ((double)numImagesPassed) / ((double)numImages);
			}
			return probability;
		}


		// probability that a person appears in the next image given that the person appears in the current one
		public double ComputeProbNGivenNm1(ArrayList images, ArrayList people, int personIndex)
		{
			int numImages = images.Count;
			int numPeople = people.Count;
			double probability = 0.0;
			int numImagesPassed = 0;
			int numIntervalsPassed = 0;
			int tInds = -1; // index of the given person in the list
							// check for the given person
			for (int i = 0; i < numPeople; i++)
			{
				if (((PersonData)people[i]).getIndex() == personIndex)
				{
					tInds = i;
				}
			}
			if (tInds == -1)
			{
				// this person does not exists (not sure how this could happen)
				return 0.0;
			}
			for (int i = 0; i < numImages - 1; i++)
			{
				if (((ImageData)images[i]).doesContainFaceIdentityIndex(personIndex))
				{
					numImagesPassed++;
					if (((ImageData)images[i + 1]).doesContainFaceIdentityIndex(personIndex))
					{
						numIntervalsPassed++;
					}
				}
			}
			if (numImagesPassed == 0)
				return 0.0;
			probability = ((double)numIntervalsPassed) / ((double)numImagesPassed);
			((PersonData)people[tInds]).setProbNGivenNm1(probability);
			return probability;
		}
	}
}
