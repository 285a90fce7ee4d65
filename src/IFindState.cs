namespace RegexFindAndReplace
{
	/// <summary>
	/// Each implementation supplies its own FindNext behaviour, given a FinderAndReplacer.
	/// </summary>
	public interface IFindState
	{
		void FindNext( FinderAndReplacer finderAndReplacer );
	}
}
