using mainAppWindow;
using DBClassLibrary;
using Xunit;

namespace MeldaZa.Tests
{
	public class StringTableTests
	{
		// the program reads its strings by offset from the table embedded in the program (mainAppWindow.exe)
		[Fact]
		public void ReadsTheProgramsStringsBackByOffset()
		{
			Assert.Equal("OK", StringTable.Get(218));
			Assert.Equal("YESNO", StringTable.Get(11654));
			Assert.Equal(Constants.BOX_TYPE_DATA, StringTable.Get(2503));
			Assert.Equal(Constants.ITEM_TYPE_TEXT, StringTable.Get(126));
			Assert.Equal("", StringTable.Get(0));
		}
	}
}
