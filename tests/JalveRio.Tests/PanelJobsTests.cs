using Xunit;

namespace JalveRio.Tests
{
    public class PanelJobsTests
    {
        [Fact]
        public void TestAndSaveAreOfferedOnlyWhenEveryFieldIsFilled()
        {
            var viewModel = Panel.Filled("127.0.0.1,1", "sql-secret", "cdn_api.dll");
            Assert.True(viewModel.TestErpCommand.CanExecute(null));
            Assert.True(viewModel.SaveErpCommand.CanExecute(null));

            viewModel.ErpKeyServer = "";
            Assert.False(viewModel.TestErpCommand.CanExecute(null));
            Assert.False(viewModel.SaveErpCommand.CanExecute(null));
        }
    }
}
