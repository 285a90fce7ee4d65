/*
 * Drives FindNext in this state: a match gets selected, while a miss resets the latest start
 * position, returns the finder to FirstFindState and reports reaching the document end.
 */
namespace RegexFindAndReplace
{
    public class FirstFindFailedAndSecondSucceededState : IFindState
    {
        #region IFindState Members

        public void FindNext(FinderAndReplacer finderAndReplacer)
        {
            if (finderAndReplacer.AttemptMatch())
            {
                finderAndReplacer.SelectMatchedText();
            }
            else
            {
                finderAndReplacer.ResetLatestFindStartPosition();
                finderAndReplacer.SetState(new FirstFindState());
                finderAndReplacer.ShowMessage("Passed the end of the document.", true);
            }
        }

        #endregion
    }
}
