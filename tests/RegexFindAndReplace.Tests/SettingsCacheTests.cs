using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RegexFindAndReplace.Tests
{
	public class SettingsCacheTests
	{
		[Fact]
		public void OptionsAndPatternHistoryComeBackInTheNextDialog()
		{
			using ( Session session = new Session() )
			{
				session.Write( "doc.txt", "one two" );
				session.Start( "doc.txt" );
				session.OpenDialog();

				session.Get<CheckBox>( "ignoreCaseCheckBox" ).Checked = true;
				session.Get<CheckBox>( "multilineCheckBox" ).Checked = true;
				// A repeated pattern moves to the top of the history instead of standing twice.
				foreach ( string pattern in new[] { "t\r\n wo ", "one", "t\r\n wo " } )
				{
					session.Find( pattern, "Current Document" );
					session.Click( "findNextButton" );
				}

				// The form keeps the selected regex only when it is picked from the history.
				session.Get<ComboBox>( "regexComboBox" ).SelectedIndex = 0;
				session.Click( "closeButton" );

				session.OpenDialog();

				Assert.True( session.Get<CheckBox>( "ignoreCaseCheckBox" ).Checked );
				Assert.True( session.Get<CheckBox>( "multilineCheckBox" ).Checked );
				Assert.False( session.Get<CheckBox>( "singlelineCheckBox" ).Checked );
				Assert.Equal( "t\r\n wo ", session.Get<RichTextBox>( "regexTextBox" ).Text );
				Assert.Equal( new[] { "t\r\n wo ", "one" }, session.Get<ComboBox>( "regexComboBox" ).Items.Cast<string>() );
			}
		}
	}
}
