namespace RegexFindAndReplace
{
    public class FirstFindState : IFindState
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
                // Nothing is left after the selection, so the search wraps to the top of the
                // document once. A match found there goes on in the second state, which ends the
                // pass at the point where it began.
                finderAndReplacer.MoveToStartInTextWindow();

                if (finderAndReplacer.AttemptMatch())
                {
                    finderAndReplacer.SelectMatchedText();
                    finderAndReplacer.SetState(new FirstFindFailedAndSecondSucceededState());
                }
                else
                {
                    finderAndReplacer.ResetLatestFindStartPosition();
                    finderAndReplacer.ShowMessage("The specified text was not found.", true);
                }
            }
        }

        #endregion
    }
}
