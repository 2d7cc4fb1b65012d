using System.Linq;
using Xunit;

namespace CalcHelper.Tests
{
    [Collection("app")]
    public class OpenDocumentTests
    {
        private readonly App app;
        public OpenDocumentTests(App app) { this.app = app; }

        [Fact]
        public void OpensTheDocumentWithItsBoxes()
        {
            Assert.Equal("ABCD1234.zip - Calc Helper 1.1", app.Ui(() => app.Form.Text));
            Assert.True(app.Form.pa1.GetTotalBoxCount() > 0);
        }
    }
}
