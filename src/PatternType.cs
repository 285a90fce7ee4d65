/*
 * Names the two pattern histories; each number is the Type attribute written for a pattern in the
 * settings file.
 */
namespace RegexFindAndReplace
{
	public enum PatternType
	{
		Regex = 0,
		Replacement = 1,
	}
}
