namespace DRARINIX.Drivers
{
	/// <summary>
	/// A recognised hole as PsUtility.GetHoleInfo gives it: where it starts and runs, its depth and
	/// smallest diameter, whether it is blind, and its kind; additionalValue holds the kind's own
	/// dimensions (ITapered for a tapered hole). Location is null when no hole was recognised.
	/// </summary>
	public struct HoleInfo
	{
		public double[] Location;
		public double[] Direction;
		public double Depth;
		public double Diameter;
		public bool IsBlind;
		public HoleType Type;
		public object additionalValue;

		public void Clear()
		{
			this = new HoleInfo();
		}
	}

	/// <summary>The two diameters of a tapered hole.</summary>
	public class TaperedHole : ITapered
	{
		public double TAPERED_MINOR_DIA { get; set; }
		public double TAPERED_MAJOR_DIA { get; set; }
	}
}
