	/// <summary>
	/// Plain data holder with a tutorial flag, one boolean per bottle name used by Player, and the
	/// current case class.
	/// </summary>
	public class ProgressSeriazible {
		public bool passedTutor;
		public bool Standart;
		
		public bool Long;
		public bool Big;
		public bool Coconut;
		public bool Mine;
		public bool Duck;
		public bool Volleyball;
		public bool DiscoBall;
		public bool Radio;
		public bool Acorn;
		public bool OldOldWine;
		public bool Fridge;
		public bool BeachBall;
		public ClassCases classCase;
	}
