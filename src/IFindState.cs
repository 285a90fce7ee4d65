namespace RegexFindAndReplace
{
	public interface IFindState
	{
		/// <summary>
		/// Each find strategy advances to its next match through the shared finder.
		/// </summary>
		void FindNext( FinderAndReplacer finderAndReplacer );
	}

	public enum PatternType
	{
		/// <summary>
		/// Explicit values keep numbering fixed if this is stored.
		/// </summary>
		Regex = 0,
		Replacement = 1,
	}
}
