/*
 * Mirrors note annotations as structs that own unmanaged memory: polylines, text items with a text
 * box, a block of basic attributes, and display attributes. The constructors take the matching
 * UnifiedInterop structs, clamp negative numbers to zero and deep-copy every pointed-to array into
 * freshly allocated HGlobal memory. Each struct offers Release to free its buffers and zero its
 * fields, Clone to deep-copy into a new ES struct, Clone2 to deep-copy into the UnifiedInterop
 * form, and GetTransformed to copy while dividing coordinates by a unit factor and passing each
 * point through a matrix. ESCCEAttribNote sits at the top and hands each call down to
 * ESCCEBasicAttrib, ESCCEDisplayAttrib and its ESUSERSTRING members, and ESCCEBasicAttrib hands it
 * on to its text items and polyline.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Runtime.InteropServices;
using System.Resources;
using System.Web.Hosting;

namespace DRARINIX.MelveTor
{
	#region ES Items
	/// <summary>
	/// Polyline geometry in unmanaged memory. PolyLines is a flat run of doubles, PolyDimension per
	/// point. The last entry of PrimeIndices is taken as the total point count, so the buffer holds
	/// PrimeIndices[PrimIndexLength - 1] * PolyDimension doubles. A plain struct assignment copies
	/// the pointers and not the buffers, so Clone is the way to get a copy that can be released on
	/// its own.
	/// </summary>
	public struct ESCCEPolylineData
	{
		public int PolyDimension;
		public int PrimIndexLength;
		public int PolyTypesLength;
		public unsafe short* PolyTypes;
		public unsafe short* PrimeIndices;
		public unsafe double* PolyLines;
		/// <summary>
		/// Negative lengths are clamped to zero, and a zero length leaves the matching pointer null
		/// instead of allocating. The caller keeps ownership of the source arrays because they are
		/// copied element by element.
		/// </summary>
		public unsafe ESCCEPolylineData(int PolyDimension, int PrimIndexLength, int PolyTypesLength, short* PolyTypes, short* PrimeIndices, double* PolyLines)
		{
			if (PolyDimension < 0)
				this.PolyDimension = 0;
			else
				this.PolyDimension = PolyDimension;
			if (PrimIndexLength < 0)
				this.PrimIndexLength = 0;
			else
				this.PrimIndexLength = PrimIndexLength;
			if (PolyTypesLength < 0)
				this.PolyTypesLength = 0;
			else
				this.PolyTypesLength = PolyTypesLength;

			if (this.PolyTypesLength != 0)
			{
				// The factor 2 is the size of a short. The element count comes from the clamped
				// field, so a negative argument never reaches the allocation.
				this.PolyTypes = (short*)Marshal.AllocHGlobal(2 * this.PolyTypesLength).ToPointer();
				for (int i = 0; i < this.PolyTypesLength; i++)
					this.PolyTypes[i] = PolyTypes[i];
			}
			else
				this.PolyTypes = null;

			if (this.PrimIndexLength != 0)
			{
				this.PrimeIndices = (short*)Marshal.AllocHGlobal(2 * this.PrimIndexLength).ToPointer();
				for (int i = 0; i < this.PrimIndexLength; i++)
					this.PrimeIndices[i] = PrimeIndices[i];
			}
			else
				this.PrimeIndices = null;

			// The point buffer is sized from the last prime index. For example, PolyDimension 3
			// and PrimeIndices {2, 5} give 5 * 3 = 15 doubles, which is 120 bytes. When either
			// factor is zero, PolyLines stays null and PrimeIndices is never read.
			if (this.PrimIndexLength * this.PolyDimension != 0)
			{
				this.PolyLines = (double*)Marshal.AllocHGlobal(8 * this.PrimeIndices[PrimIndexLength - 1] * this.PolyDimension).ToPointer();
				for (int i = 0; i < this.PrimeIndices[PrimIndexLength - 1] * this.PolyDimension; i++)
					this.PolyLines[i] = PolyLines[i];
			}
			else
				this.PolyLines = null;
		}
		/// <summary>
		/// Frees each of the three buffers when it is non-null and nulls the pointer afterwards, so
		/// a second call on the same variable frees nothing. The counts are zeroed first so that
		/// loops over this instance afterwards run no iterations.
		/// </summary>
		internal unsafe void Release()
		{
			this.PolyDimension = 0;
			this.PrimIndexLength = 0;
			this.PolyTypesLength = 0;
			if ((IntPtr)this.PolyTypes != IntPtr.Zero)
			{
				Marshal.FreeHGlobal((IntPtr)this.PolyTypes);
				this.PolyTypes = null;
			}
			if ((IntPtr)this.PrimeIndices != IntPtr.Zero)
			{
				Marshal.FreeHGlobal((IntPtr)this.PrimeIndices);
				this.PrimeIndices = null;
			}
			if ((IntPtr)this.PolyLines != IntPtr.Zero)
			{
				Marshal.FreeHGlobal((IntPtr)this.PolyLines);
				this.PolyLines = null;
			}
		}
		/// <summary>
		/// Builds a new polyline with its own buffers. Types and indices are copied unchanged, and
		/// the coordinates are converted point by point. The caller owns the result and must
		/// Release it separately from this instance.
		/// </summary>
		internal unsafe ESCCEPolylineData GetTransformed(double[,] MatrixValue, double UnitConversion)
		{
			int i = 0;
			ESCCEPolylineData retVal = new ESCCEPolylineData();
			retVal.PolyDimension = this.PolyDimension;
			retVal.PrimIndexLength = this.PrimIndexLength;
			retVal.PolyTypesLength = this.PolyTypesLength;

			// This path always calls AllocHGlobal, even when a length is zero, unlike the
			// constructor, which stores null for a zero length.
			IntPtr polyTypesObjPtr = Marshal.AllocHGlobal(2 * this.PolyTypesLength);
			retVal.PolyTypes = (short*)polyTypesObjPtr.ToPointer();
			for (i = 0; i < this.PolyTypesLength; i++)
				retVal.PolyTypes[i] = this.PolyTypes[i];

			IntPtr primeIndicesObjPtr = Marshal.AllocHGlobal(2 * this.PrimIndexLength);
			retVal.PrimeIndices = (short*)primeIndicesObjPtr.ToPointer();
			for (i = 0; i < this.PrimIndexLength; i++)
				retVal.PrimeIndices[i] = this.PrimeIndices[i];

			if (this.PrimIndexLength * this.PolyDimension != 0)
			{
				retVal.PolyLines = (double*)Marshal.AllocHGlobal(8 * this.PrimeIndices[this.PrimIndexLength - 1] * this.PolyDimension).ToPointer();
				// Steps one point at a time by adding PolyDimension to i. Only the first three
				// coordinates of each point are read and written, so the xyz arrays need
				// PolyDimension to be at least 3. Any coordinates past the third are left
				// unwritten in the new buffer.
				for (i = 0; i < this.PrimeIndices[this.PrimIndexLength - 1] * this.PolyDimension; i += this.PolyDimension)
				{
					double[] xyz = new double[this.PolyDimension];
					double[] xyzTmp = new double[this.PolyDimension];
					// Coordinates are divided by UnitConversion before the matrix is applied. For
					// example, with a factor of 25.4 the point (254, 0, 50.8) becomes (10, 0, 2)
					// and is then transformed.
					xyz[0] = this.PolyLines[i] / UnitConversion;
					xyz[1] = this.PolyLines[i + 1] / UnitConversion;
					xyz[2] = this.PolyLines[i + 2] / UnitConversion;

					xyzTmp = DRARINIX.MathUtil.Matrix4X4.TransformPoint(MatrixValue, xyz);
					// A null result from TransformPoint keeps the unit-scaled but untransformed
					// point, so the output buffer is still fully written for that point.
					if (xyzTmp == null)
					{
						retVal.PolyLines[i] = xyz[0];
						retVal.PolyLines[i + 1] = xyz[1];
						retVal.PolyLines[i + 2] = xyz[2];
					}
					else
					{
						retVal.PolyLines[i] = xyzTmp[0];
						retVal.PolyLines[i + 1] = xyzTmp[1];
						retVal.PolyLines[i + 2] = xyzTmp[2];
					}
					xyz = null;
					xyzTmp = null;
				}
			}
			else
				retVal.PolyLines = null;
			return retVal;
		}
		/// <summary>
		/// A deep copy with the same layout as this instance. Every buffer is newly allocated, so
		/// the copy and the original must each be Released.
		/// </summary>
		internal unsafe ESCCEPolylineData Clone()
		{
			int i=0;
			ESCCEPolylineData retVal = new ESCCEPolylineData();
			retVal.PolyDimension = this.PolyDimension;
			retVal.PrimIndexLength = this.PrimIndexLength;
			retVal.PolyTypesLength = this.PolyTypesLength;

			IntPtr polyTypesObjPtr = Marshal.AllocHGlobal(2 * this.PolyTypesLength);
			retVal.PolyTypes = (short*)polyTypesObjPtr.ToPointer();
			for (i = 0; i < this.PolyTypesLength; i++)
				retVal.PolyTypes[i] = this.PolyTypes[i];

			IntPtr primeIndicesObjPtr = Marshal.AllocHGlobal(2 * this.PrimIndexLength);
			retVal.PrimeIndices = (short*)primeIndicesObjPtr.ToPointer();
			for (i = 0; i < this.PrimIndexLength; i++)
				retVal.PrimeIndices[i] = this.PrimeIndices[i];

			if (this.PrimIndexLength * this.PolyDimension != 0)
			{
				retVal.PolyLines = (double*)Marshal.AllocHGlobal(8 * this.PrimeIndices[this.PrimIndexLength - 1] * this.PolyDimension).ToPointer();
				for (i = 0; i < this.PrimeIndices[this.PrimIndexLength - 1] * this.PolyDimension; i++)
					retVal.PolyLines[i] = this.PolyLines[i];
			}
			else
				retVal.PolyLines = null;
			return retVal;
		}
		/// <summary>
		/// The same deep copy as Clone, but into the UnifiedInterop polyline struct. The returned
		/// buffers are separate HGlobal blocks that the receiver has to free.
		/// </summary>
		internal unsafe UnifiedInterop.DRARINIXPolylineData Clone2()
		{
			int i = 0;
			UnifiedInterop.DRARINIXPolylineData retVal = new UnifiedInterop.DRARINIXPolylineData();
			retVal.PolyDimension = this.PolyDimension;
			retVal.PrimIndexLength = this.PrimIndexLength;
			retVal.PolyTypesLength = this.PolyTypesLength;

			IntPtr polyTypesObjPtr = Marshal.AllocHGlobal(2 * this.PolyTypesLength);
			retVal.PolyTypes = (short*)polyTypesObjPtr.ToPointer();
			for (i = 0; i < this.PolyTypesLength; i++)
				retVal.PolyTypes[i] = this.PolyTypes[i];

			IntPtr primeIndicesObjPtr = Marshal.AllocHGlobal(2 * this.PrimIndexLength);
			retVal.PrimeIndices = (short*)primeIndicesObjPtr.ToPointer();
			for (i = 0; i < this.PrimIndexLength; i++)
				retVal.PrimeIndices[i] = this.PrimeIndices[i];

			if (this.PrimIndexLength * this.PolyDimension != 0)
			{
				retVal.PolyLines = (double*)Marshal.AllocHGlobal(8 * this.PrimeIndices[this.PrimIndexLength - 1] * this.PolyDimension).ToPointer();
				for (i = 0; i < this.PrimeIndices[this.PrimIndexLength - 1] * this.PolyDimension; i++)
					retVal.PolyLines[i] = this.PolyLines[i];
			}
			else
				retVal.PolyLines = null;
			return retVal;
		}
	}
	/// <summary>
	/// Display settings made only of plain numbers, with no unmanaged memory. Copying this struct
	/// by assignment is therefore already a full copy.
	/// </summary>
	public struct ESCCEDisplayAttrib
	{
		public int DisplayColor;
		public int AttachType;
		public int ArrowInOut;
		public int ArrowHeadType;
		public int Elbow;
		public int ElbowPlacement;
		public double ArrowOutsideLen;
		public double ArrowHeadLen;
		public double ArrowheadL2WRatio;
		public double TextHeight;
		public double TextH2WRatio;
		public double Line2TextGap;
		public double ExtensionLineGap;
		public double ExtensionLineLen;
		public double ElbowLength;
		/// <summary>
		/// Every argument is clamped so that negative values become 0. Non-negative values,
		/// including large ones, pass through unchanged.
		/// </summary>
		public ESCCEDisplayAttrib(int DisplayColor, int AttachType, int ArrowInOut, int ArrowHeadType, int Elbow, int ElbowPlacement, double ArrowOutsideLen, double ArrowHeadLen, double ArrowheadL2WRatio, double TextHeight, double TextH2WRatio, double Line2TextGap, double ExtensionLineGap, double ExtensionLineLen, double ElbowLength)
		{
			if (DisplayColor < 0)
				this.DisplayColor = 0;
			else
				this.DisplayColor = DisplayColor;
			if (AttachType < 0)
				this.AttachType = 0;
			else
				this.AttachType = AttachType;
			if (ArrowInOut < 0)
				this.ArrowInOut = 0;
			else
				this.ArrowInOut = ArrowInOut;
			if (ArrowHeadType < 0)
				this.ArrowHeadType = 0;
			else
				this.ArrowHeadType = ArrowHeadType;
			if (Elbow < 0)
				this.Elbow = 0;
			else
				this.Elbow = Elbow;
			if (ElbowPlacement < 0)
				this.ElbowPlacement = 0;
			else
				this.ElbowPlacement = ElbowPlacement;
			if (ArrowOutsideLen < 0)
				this.ArrowOutsideLen = 0;
			else
				this.ArrowOutsideLen = ArrowOutsideLen;
			if (ArrowHeadLen < 0)
				this.ArrowHeadLen = 0;
			else
				this.ArrowHeadLen = ArrowHeadLen;
			if (ArrowheadL2WRatio < 0)
				this.ArrowheadL2WRatio = 0;
			else
				this.ArrowheadL2WRatio = ArrowheadL2WRatio;
			if (TextHeight < 0)
				this.TextHeight = 0;
			else
				this.TextHeight = TextHeight;
			if (TextH2WRatio < 0)
				this.TextH2WRatio = 0;
			else
				this.TextH2WRatio = TextH2WRatio;
			if (Line2TextGap < 0)
				this.Line2TextGap = 0;
			else
				this.Line2TextGap = Line2TextGap;
			if (ExtensionLineGap < 0)
				this.ExtensionLineGap = 0;
			else
				this.ExtensionLineGap = ExtensionLineGap;
			if (ExtensionLineLen < 0)
				this.ExtensionLineLen = 0;
			else
				this.ExtensionLineLen = ExtensionLineLen;
			if (ElbowLength < 0)
				this.ElbowLength = 0;
			else
				this.ElbowLength = ElbowLength;
		}
		/// <summary>
		/// Nothing is freed because the struct holds no pointers. Release only resets every field
		/// to zero so it matches the other structs' Release contract.
		/// </summary>
		internal void Release()
		{
			this.DisplayColor = 0;
			this.AttachType = 0;
			this.ArrowInOut = 0;
			this.ArrowHeadType = 0;
			this.Elbow = 0;
			this.ElbowPlacement = 0;
			this.ArrowOutsideLen = 0;
			this.ArrowHeadLen = 0;
			this.ArrowheadL2WRatio = 0;
			this.TextHeight = 0;
			this.TextH2WRatio = 0;
			this.Line2TextGap = 0;
			this.ExtensionLineGap = 0;
			this.ExtensionLineLen = 0;
			this.ElbowLength = 0;
		}
		/// <summary>
		/// Copies every field unchanged. MatrixValue and UnitConversion are accepted for a uniform
		/// signature but are not applied to any length or height here.
		/// </summary>
		internal ESCCEDisplayAttrib GetTransformed(double[,] MatrixValue, double UnitConversion)
		{
			ESCCEDisplayAttrib retVal = new ESCCEDisplayAttrib();
			retVal.DisplayColor = this.DisplayColor;
			retVal.AttachType = this.AttachType;
			retVal.ArrowInOut = this.ArrowInOut;
			retVal.ArrowHeadType = this.ArrowHeadType;
			retVal.Elbow = this.Elbow;
			retVal.ElbowPlacement = this.ElbowPlacement;
			retVal.ArrowOutsideLen = this.ArrowOutsideLen;
			retVal.ArrowHeadLen = this.ArrowHeadLen;
			retVal.ArrowheadL2WRatio = this.ArrowheadL2WRatio;
			retVal.TextHeight = this.TextHeight;
			retVal.TextH2WRatio = this.TextH2WRatio;
			retVal.Line2TextGap = this.Line2TextGap;
			retVal.ExtensionLineGap = this.ExtensionLineGap;
			retVal.ExtensionLineLen = this.ExtensionLineLen;
			retVal.ElbowLength = this.ElbowLength;
			return retVal;
		}
		internal ESCCEDisplayAttrib Clone()
		{
			ESCCEDisplayAttrib retVal = new ESCCEDisplayAttrib();
			retVal.DisplayColor = this.DisplayColor;
			retVal.AttachType = this.AttachType;
			retVal.ArrowInOut = this.ArrowInOut;
			retVal.ArrowHeadType = this.ArrowHeadType;
			retVal.Elbow = this.Elbow;
			retVal.ElbowPlacement = this.ElbowPlacement;
			retVal.ArrowOutsideLen = this.ArrowOutsideLen;
			retVal.ArrowHeadLen = this.ArrowHeadLen;
			retVal.ArrowheadL2WRatio = this.ArrowheadL2WRatio;
			retVal.TextHeight = this.TextHeight;
			retVal.TextH2WRatio = this.TextH2WRatio;
			retVal.Line2TextGap = this.Line2TextGap;
			retVal.ExtensionLineGap = this.ExtensionLineGap;
			retVal.ExtensionLineLen = this.ExtensionLineLen;
			retVal.ElbowLength = this.ElbowLength;
			return retVal;
		}
		/// <summary>
		/// Field-for-field copy into the UnifiedInterop display struct, with no clamping and no
		/// allocation.
		/// </summary>
		internal UnifiedInterop.DRARINIXDisplayAttrib Clone2()
		{
			UnifiedInterop.DRARINIXDisplayAttrib retVal = new UnifiedInterop.DRARINIXDisplayAttrib();
			retVal.DisplayColor = this.DisplayColor;
			retVal.AttachType = this.AttachType;
			retVal.ArrowInOut = this.ArrowInOut;
			retVal.ArrowHeadType = this.ArrowHeadType;
			retVal.Elbow = this.Elbow;
			retVal.ElbowPlacement = this.ElbowPlacement;
			retVal.ArrowOutsideLen = this.ArrowOutsideLen;
			retVal.ArrowHeadLen = this.ArrowHeadLen;
			retVal.ArrowheadL2WRatio = this.ArrowheadL2WRatio;
			retVal.TextHeight = this.TextHeight;
			retVal.TextH2WRatio = this.TextH2WRatio;
			retVal.Line2TextGap = this.Line2TextGap;
			retVal.ExtensionLineGap = this.ExtensionLineGap;
			retVal.ExtensionLineLen = this.ExtensionLineLen;
			retVal.ElbowLength = this.ElbowLength;
			return retVal;
		}
	}
	/// <summary>
	/// One text item. It holds a user string, a text box stored as a flat array of TextBoxSize
	/// doubles, font, slant and orientation values, and a polyline for its geometry. The text box
	/// buffer and the nested polyline are owned by this struct.
	/// </summary>
	public struct ESCCEPrime2dTextData
	{
		public ESUSERSTRING UserData;
		public int TextBoxSize;
		public unsafe double* TextBox;
		public int Font;
		public double Slant;
		public int Orient;
		public ESCCEPolylineData Prime2dPolylineData;
		//constructors
		public unsafe ESCCEPrime2dTextData(UnifiedInterop.USERSTRING UserData, int TextBoxSize, double* TextBox, int Font, double Slant, int Orient, UnifiedInterop.DRARINIXPolylineData Prime2dPolylineData)
		{
			// The user string is rebuilt from the source's length and data through the
			// ESUSERSTRING constructor rather than assigned, so this struct holds its own
			// ESUSERSTRING value.
			this.UserData = new ESUSERSTRING(UserData.Length, UserData.StringData);
			if (TextBoxSize < 0)
				this.TextBoxSize = 0;
			else
				this.TextBoxSize = TextBoxSize;

			// A zero size leaves TextBox null. Otherwise 8 bytes are allocated per double and the
			// values are copied from the caller's buffer.
			if (this.TextBoxSize != 0)
			{
				this.TextBox = (double*)Marshal.AllocHGlobal(8 * this.TextBoxSize).ToPointer();
				for (int i = 0; i < this.TextBoxSize; i++)
					this.TextBox[i] = TextBox[i];
			}
			else
				this.TextBox = null;

			if (Font < 0)
				this.Font = 0;
			else
				this.Font = Font;
			// Slant is a double, but it is clamped like the integer fields, so a negative slant is
			// stored as 0.
			if (Slant < 0)
				this.Slant = 0;
			else
				this.Slant = Slant;
			if (Orient < 0)
				this.Orient = 0;
			else
				this.Orient = Orient;

			// The polyline is rebuilt through its own constructor, which clamps its counts and
			// copies its three arrays into new memory.
			this.Prime2dPolylineData = new ESCCEPolylineData(Prime2dPolylineData.PolyDimension, Prime2dPolylineData.PrimIndexLength, Prime2dPolylineData.PolyTypesLength, Prime2dPolylineData.PolyTypes, Prime2dPolylineData.PrimeIndices, Prime2dPolylineData.PolyLines);
		}
		//functions for copy semantics
		internal unsafe void Release()
		{
			// Each nested owner frees its own memory: the user string first, then the text box
			// buffer, then the polyline's buffers.
			this.UserData.Release();
			if ((IntPtr)this.TextBox != IntPtr.Zero)
			{
				Marshal.FreeHGlobal((IntPtr)this.TextBox);
				this.TextBox = null;
			}
			this.Font = 0;
			this.Slant = 0;
			this.Orient = 0;
			this.Prime2dPolylineData.Release();
		}
		/// <summary>
		/// The text box is read as xyz triples, stepping by 3. For example, TextBoxSize 12 gives
		/// four points. Each point is divided by UnitConversion and then transformed, and a null
		/// transform result keeps the scaled point as it is. Font, slant and orientation are copied
		/// unchanged.
		/// </summary>
		internal unsafe ESCCEPrime2dTextData GetTransformed(double[,] MatrixValue, double UnitConversion)
		{
			ESCCEPrime2dTextData retVal = new ESCCEPrime2dTextData();
			retVal.UserData = this.UserData.GetTransformed(MatrixValue, UnitConversion);
			retVal.TextBoxSize = this.TextBoxSize;
			retVal.TextBox = (double*)Marshal.AllocHGlobal(8 * this.TextBoxSize).ToPointer();
			// TextBoxSize needs to be a multiple of 3, because each iteration touches i, i + 1 and
			// i + 2.
			for (int i = 0; i < this.TextBoxSize; i+=3)
			{
				double[] xyz = new double[3];
				double[] xyzTmp = new double[3];
				xyz[0] = TextBox[i] / UnitConversion;
				xyz[1] = TextBox[i + 1] / UnitConversion;
				xyz[2] = TextBox[i + 2] / UnitConversion;

				xyzTmp = DRARINIX.MathUtil.Matrix4X4.TransformPoint(MatrixValue, xyz);
				if (xyzTmp == null)
				{
					retVal.TextBox[i] = xyz[0];
					retVal.TextBox[i + 1] = xyz[1];
					retVal.TextBox[i + 2] = xyz[2];
				}
				else
				{
					retVal.TextBox[i] = xyzTmp[0];
					retVal.TextBox[i + 1] = xyzTmp[1];
					retVal.TextBox[i + 2] = xyzTmp[2];
				}
				xyzTmp = null;
				xyz = null;
			}
			retVal.Font = this.Font;
			retVal.Slant = this.Slant;
			retVal.Orient = this.Orient;
			// The nested polyline is converted with the same matrix and unit factor, so the text
			// box and the geometry stay in one coordinate space.
			retVal.Prime2dPolylineData = this.Prime2dPolylineData.GetTransformed(MatrixValue,UnitConversion);
			return retVal;
		}
		/// <summary>
		/// Deep copy. The user string, the text box buffer and the polyline each get new storage,
		/// and the caller owns the result.
		/// </summary>
		internal unsafe ESCCEPrime2dTextData Clone()
		{
			ESCCEPrime2dTextData retVal = new ESCCEPrime2dTextData();
			retVal.UserData = this.UserData.Clone();
			retVal.TextBoxSize = this.TextBoxSize;
			retVal.TextBox = (double*)Marshal.AllocHGlobal(8 * this.TextBoxSize).ToPointer();
			for (int i = 0; i < this.TextBoxSize; i++)
				retVal.TextBox[i] = this.TextBox[i];
			retVal.Font = this.Font;
			retVal.Slant = this.Slant;
			retVal.Orient = this.Orient;
			retVal.Prime2dPolylineData = this.Prime2dPolylineData.Clone();
			return retVal;
		}
		/// <summary>
		/// Deep copy into the UnifiedInterop text struct. Each nested member is converted with its
		/// own Clone2.
		/// </summary>
		internal unsafe UnifiedInterop.DRARINIXPrime2dTextData Clone2()
		{
			UnifiedInterop.DRARINIXPrime2dTextData retVal = new UnifiedInterop.DRARINIXPrime2dTextData();
			retVal.UserData = this.UserData.Clone2();
			retVal.TextBoxSize = this.TextBoxSize;
			retVal.TextBox = (double*)Marshal.AllocHGlobal(8 * this.TextBoxSize).ToPointer();
			for (int i = 0; i < this.TextBoxSize; i++)
				retVal.TextBox[i] = this.TextBox[i];
			retVal.Font = this.Font;
			retVal.Slant = this.Slant;
			retVal.Orient = this.Orient;
			retVal.Prime2dPolylineData = this.Prime2dPolylineData.Clone2();
			return retVal;
		}
	}
	/// <summary>
	/// Attribute block shared by annotations. It holds a label, validity flags, optional z-check
	/// and frame arrays, an unmanaged array of NoTextData text items, and a polyline. The MarshalAs
	/// attributes fix the marshaled arrays at 3 ints and 9 doubles.
	/// </summary>
	public struct ESCCEBasicAttrib
	{
		public ESUSERSTRING UserLabel;
		public int Validity;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		public int[] zCheckStatus;
		public int FrameValidity;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
		public double[] FrameSize;
		public int NoTextData;
		public unsafe ESCCEPrime2dTextData* Prime2dText;
		public ESCCEPolylineData PolylineData;
		//constructors
		public unsafe ESCCEBasicAttrib(UnifiedInterop.USERSTRING UserLabel, int Validity, int[] zCheckStatus, int FrameValidity, double[] FrameSize, int NoTextData, UnifiedInterop.DRARINIXPrime2dTextData* Prime2dText, UnifiedInterop.DRARINIXPolylineData PolylineData)
		{
			this.UserLabel = new ESUSERSTRING(UserLabel.Length, UserLabel.StringData);
			if (Validity < 0)
				this.Validity = 0;
			else
				this.Validity = Validity;
			// A null array, or one whose first three entries are all negative, is stored as null.
			// Any other array is copied at its full length.
			if (zCheckStatus == null || (zCheckStatus[0] < 0 && zCheckStatus[1] < 0 && zCheckStatus[2] < 0))
				this.zCheckStatus = null;
			else
			{
				this.zCheckStatus = new int[zCheckStatus.Length];
				for (int i = 0; i < zCheckStatus.Length; i++)
					this.zCheckStatus[i] = zCheckStatus[i];
			}
			if (FrameValidity < 0)
				this.FrameValidity = 0;
			else
				this.FrameValidity = FrameValidity;
			// FrameSize is stored as null when entries 0, 3 and 6 are all negative. Otherwise all
			// of its values are copied. The check indexes the array directly, so a non-null array
			// of at least 7 elements is required.
			if (FrameSize[0] < 0 && FrameSize[3] < 0 && FrameSize[6] < 0)
				this.FrameSize = null;
			else
			{
				this.FrameSize = new double[FrameSize.Length];
				for (int i = 0; i < FrameSize.Length; i++)
					this.FrameSize[i] = FrameSize[i];
			}
			if (NoTextData < 0)
				this.NoTextData = 0;
			else
				this.NoTextData = NoTextData;
			// A count of zero leaves Prime2dText null and the source pointer is never read.
			if (this.NoTextData == 0)
				this.Prime2dText = null;
			else
			{
				// The block's size is NoTextData times the marshaled size of the source element.
				// Each slot is then filled by the text constructor, which deep-copies that
				// element's string, text box and polyline.
				int noTextDataSz = Marshal.SizeOf(*Prime2dText) * this.NoTextData;
				this.Prime2dText = (ESCCEPrime2dTextData*)Marshal.AllocHGlobal(noTextDataSz).ToPointer();
				for (int i = 0; i < NoTextData; i++)
					this.Prime2dText[i] = new ESCCEPrime2dTextData(Prime2dText[i].UserData, Prime2dText[i].TextBoxSize, Prime2dText[i].TextBox, Prime2dText[i].Font, Prime2dText[i].Slant, Prime2dText[i].Orient, Prime2dText[i].Prime2dPolylineData);
			}
			// The polyline is rebuilt through its constructor, so its buffers are independent of
			// the caller's.
			this.PolylineData = new ESCCEPolylineData(PolylineData.PolyDimension, PolylineData.PrimIndexLength, PolylineData.PolyTypesLength, PolylineData.PolyTypes, PolylineData.PrimeIndices, PolylineData.PolyLines);
		}
		//functions for copy semantics
		internal unsafe void Release()
		{
			// The arrays zCheckStatus and FrameSize are managed memory, so nulling them is enough.
			this.UserLabel.Release();
			this.Validity = 0;
			this.zCheckStatus = null;
			this.FrameValidity = 0;
			this.FrameSize = null;
			// Each text item is released before the array that holds it is freed. Freeing the
			// array first would lose the pointers to each item's own buffers.
			for (int i = 0; i < this.NoTextData; i++)
				this.Prime2dText[i].Release();
			if ((IntPtr)this.Prime2dText != IntPtr.Zero)
			{
				Marshal.FreeHGlobal((IntPtr)this.Prime2dText);
				this.Prime2dText = null;
			}
			// NoTextData is zeroed only after the release loop, because that loop uses it as its
			// bound.
			this.NoTextData = 0;
			this.PolylineData.Release();
		}
		/// <summary>
		/// The label, text items and polyline are converted with the matrix and unit factor. The
		/// validity values and the z-check and frame arrays are copied unchanged, with the arrays
		/// copied only when they are non-null.
		/// </summary>
		internal unsafe ESCCEBasicAttrib GetTransformed(double[,] MatrixValue, double UnitConversion)
		{
			int i = 0;
			ESCCEBasicAttrib retVal = new ESCCEBasicAttrib();
			retVal.UserLabel = this.UserLabel.GetTransformed(MatrixValue, UnitConversion);
			retVal.Validity = this.Validity;
			if (zCheckStatus != null)
			{
				retVal.zCheckStatus = new int[zCheckStatus.Length];
				for (i = 0; i < this.zCheckStatus.Length; i++)
					retVal.zCheckStatus[i] = this.zCheckStatus[i];
			}
			else
				retVal.zCheckStatus = null;
			retVal.FrameValidity = this.FrameValidity;
			if (FrameSize != null)
			{
				retVal.FrameSize = new double[FrameSize.Length];
				for (i = 0; i < this.FrameSize.Length; i++)
					retVal.FrameSize[i] = FrameSize[i];
			}
			else
				retVal.FrameSize = null;
			retVal.NoTextData = this.NoTextData;
			// The text array is always allocated, even for a count of zero. Each element is filled
			// from the source element's own GetTransformed.
			retVal.Prime2dText = (ESCCEPrime2dTextData*)(Marshal.AllocHGlobal(sizeof(UnifiedInterop.DRARINIXPrime2dTextData) * this.NoTextData).ToPointer());
			for (i = 0; i < this.NoTextData; i++)
				retVal.Prime2dText[i] = Prime2dText[i].GetTransformed(MatrixValue, UnitConversion);
			retVal.PolylineData = this.PolylineData.GetTransformed(MatrixValue, UnitConversion);
			return retVal;
		}
		/// <summary>
		/// Deep copy. The managed arrays are duplicated, each text item is cloned into a new
		/// unmanaged block, and the polyline is cloned. The result must be Released on its own.
		/// </summary>
		internal unsafe ESCCEBasicAttrib Clone()
		{
			int i = 0;
			ESCCEBasicAttrib retVal = new ESCCEBasicAttrib();
			retVal.UserLabel = this.UserLabel.Clone();
			retVal.Validity = this.Validity;
			if (zCheckStatus != null)
			{
				retVal.zCheckStatus = new int[zCheckStatus.Length];
				for (i = 0; i < this.zCheckStatus.Length; i++)
					retVal.zCheckStatus[i] = this.zCheckStatus[i];
			}
			else
				retVal.zCheckStatus = null;
			retVal.FrameValidity = this.FrameValidity;
			if (FrameSize != null)
			{
				retVal.FrameSize = new double[FrameSize.Length];
				for (i = 0; i < this.FrameSize.Length; i++)
					retVal.FrameSize[i] = this.FrameSize[i];
			}
			else
				retVal.FrameSize = null;
			retVal.NoTextData = this.NoTextData;
			retVal.Prime2dText = (ESCCEPrime2dTextData*)(Marshal.AllocHGlobal(sizeof(UnifiedInterop.DRARINIXPrime2dTextData) * this.NoTextData).ToPointer());
			for (i = 0; i < this.NoTextData; i++)
				retVal.Prime2dText[i] = Prime2dText[i].Clone();
			retVal.PolylineData = this.PolylineData.Clone();
			return retVal;
		}
		/// <summary>
		/// Deep copy into the UnifiedInterop attribute struct. Each text item and the polyline are
		/// converted with their own Clone2.
		/// </summary>
		internal unsafe UnifiedInterop.DRARINIXBasicAttrib Clone2()
		{
			int i = 0;
			UnifiedInterop.DRARINIXBasicAttrib retVal = new UnifiedInterop.DRARINIXBasicAttrib();
			retVal.UserLabel = this.UserLabel.Clone2();
			retVal.Validity = this.Validity;
			if (zCheckStatus != null)
			{
				retVal.zCheckStatus = new int[zCheckStatus.Length];
				for (i = 0; i < this.zCheckStatus.Length; i++)
					retVal.zCheckStatus[i] = this.zCheckStatus[i];
			}
			else
				retVal.zCheckStatus = null;
			retVal.FrameValidity = this.FrameValidity;
			if (FrameSize != null)
			{
				retVal.FrameSize = new double[FrameSize.Length];
				for (i = 0; i < this.FrameSize.Length; i++)
					retVal.FrameSize[i] = this.FrameSize[i];
			}
			else
				retVal.FrameSize = null;
			retVal.NoTextData = this.NoTextData;
			retVal.Prime2dText = (UnifiedInterop.DRARINIXPrime2dTextData*)(Marshal.AllocHGlobal(sizeof(UnifiedInterop.DRARINIXPrime2dTextData) * this.NoTextData).ToPointer());
			for (i = 0; i < this.NoTextData; i++)
				retVal.Prime2dText[i] = Prime2dText[i].Clone2();
			retVal.PolylineData = this.PolylineData.Clone2();
			return retVal;
		}
	}
	/// <summary>
	/// A note annotation. It combines basic and display attributes, flags for standard, text box,
	/// URL, balloon and angled text, a balloon radius and a text angle, and the note text itself.
	/// Through its basic attributes it owns unmanaged memory, so it needs Release.
	/// </summary>
	public struct ESCCEAttribNote
	{
		public ESCCEBasicAttrib BasicAttrib;
		public ESCCEDisplayAttrib DisplayAttrib;
		public int Standard;
		public int TextBox;
		public int Url;
		public int Balloon;
		public double BalloonRadius;
		public int TextAngled;
		public double TextAngle;
		public ESUSERSTRING NoteText;
		public unsafe ESCCEAttribNote(UnifiedInterop.DRARINIXBasicAttrib BasicAttrib, UnifiedInterop.DRARINIXDisplayAttrib DisplayAttrib, int Standard, int TextBox, int Url, int Balloon, double BalloonRadius, int TextAngled, double TextAngle, UnifiedInterop.USERSTRING NoteText)
		{
			// The basic attributes are built by the ESCCEBasicAttrib constructor. That step
			// deep-copies every nested array and text item from the interop source.
			this.BasicAttrib = new ESCCEBasicAttrib(BasicAttrib.UserLabel, BasicAttrib.Validity, BasicAttrib.zCheckStatus, BasicAttrib.FrameValidity, BasicAttrib.FrameSize, BasicAttrib.NoTextData, BasicAttrib.Prime2dText, BasicAttrib.PolylineData);
			this.DisplayAttrib = new ESCCEDisplayAttrib(DisplayAttrib.DisplayColor, DisplayAttrib.AttachType, DisplayAttrib.ArrowInOut, DisplayAttrib.ArrowHeadType, DisplayAttrib.Elbow, DisplayAttrib.ElbowPlacement, DisplayAttrib.ArrowOutsideLen, DisplayAttrib.ArrowHeadLen, DisplayAttrib.ArrowheadL2WRatio, DisplayAttrib.TextHeight, DisplayAttrib.TextH2WRatio, DisplayAttrib.Line2TextGap, DisplayAttrib.ExtensionLineGap, DisplayAttrib.ExtensionLineLen, DisplayAttrib.ElbowLength);
			if (Standard < 0)
				this.Standard = 0;
			else
				this.Standard = Standard;
			if (TextBox < 0)
				this.TextBox = 0;
			else
				this.TextBox = TextBox;
			if (Url < 0)
				this.Url = 0;
			else
				this.Url = Url;
			if (Balloon < 0)
				this.Balloon = 0;
			else
				this.Balloon = Balloon;
			if (BalloonRadius < 0)
				this.BalloonRadius = 0;
			else
				this.BalloonRadius = BalloonRadius;
			if (TextAngled < 0)
				this.TextAngled = 0;
			else
				this.TextAngled = TextAngled;
			// TextAngle is clamped like the other fields, so a negative angle is stored as 0
			// rather than kept or normalised.
			if (TextAngle < 0)
				this.TextAngle = 0;
			else
				this.TextAngle = TextAngle;
			this.NoteText = new ESUSERSTRING(NoteText.Length, NoteText.StringData);
		}
		/// <summary>
		/// Release cascades: the basic attributes free their text items and polyline, the display
		/// attributes reset to zero, and the note text is released last.
		/// </summary>
		internal void Release()
		{
			this.BasicAttrib.Release();
			this.DisplayAttrib.Release();
			this.Standard = 0;
			this.TextBox = 0;
			this.Url = 0;
			this.Balloon = 0;
			this.BalloonRadius = 0;
			this.TextAngled = 0;
			this.TextAngle = 0;
			this.NoteText.Release();
		}
		/// <summary>
		/// Only the members that carry geometry are converted: the basic attributes and the two
		/// strings. The display attributes go through a GetTransformed that copies unchanged, and
		/// the scalar fields are copied as they are.
		/// </summary>
		public ESCCEAttribNote GetTransformed(double[,] MatrixValue, double UnitConversion)
		{
			ESCCEAttribNote retVal = new ESCCEAttribNote();
			retVal.BasicAttrib = this.BasicAttrib.GetTransformed(MatrixValue, UnitConversion);
			retVal.DisplayAttrib = this.DisplayAttrib.GetTransformed(MatrixValue, UnitConversion);
			retVal.Standard = this.Standard;
			retVal.TextBox = this.TextBox;
			retVal.Url = this.Url;
			retVal.Balloon = this.Balloon;
			retVal.BalloonRadius = this.BalloonRadius;
			retVal.TextAngled = this.TextAngled;
			retVal.TextAngle = this.TextAngle;
			retVal.NoteText = this.NoteText.GetTransformed(MatrixValue, UnitConversion);
			return retVal;
		}
		/// <summary>
		/// Deep copy of the whole note. Every nested member gets its own storage, so the copy and
		/// the original must each be Released.
		/// </summary>
		public ESCCEAttribNote Clone()
		{
			ESCCEAttribNote retVal = new ESCCEAttribNote();
			retVal.BasicAttrib = this.BasicAttrib.Clone();
			retVal.DisplayAttrib = this.DisplayAttrib.Clone();
			retVal.Standard = this.Standard;
			retVal.TextBox = this.TextBox;
			retVal.Url = this.Url;
			retVal.Balloon = this.Balloon;
			retVal.BalloonRadius = this.BalloonRadius;
			retVal.TextAngled = this.TextAngled;
			retVal.TextAngle = this.TextAngle;
			retVal.NoteText = this.NoteText.Clone();
			return retVal;
		}
		/// <summary>
		/// Converts the whole note into its UnifiedInterop form, with every nested member produced
		/// by its own Clone2.
		/// </summary>
		public UnifiedInterop.DRARINIXAttribNote Clone2()
		{
			UnifiedInterop.DRARINIXAttribNote retVal = new UnifiedInterop.DRARINIXAttribNote();
			retVal.BasicAttrib = this.BasicAttrib.Clone2();
			retVal.DisplayAttrib = this.DisplayAttrib.Clone2();
			retVal.Standard = this.Standard;
			retVal.TextBox = this.TextBox;
			retVal.Url = this.Url;
			retVal.Balloon = this.Balloon;
			retVal.BalloonRadius = this.BalloonRadius;
			retVal.TextAngled = this.TextAngled;
			retVal.TextAngle = this.TextAngle;
			retVal.NoteText = this.NoteText.Clone2();
			return retVal;
		}
	}
	#endregion
}
