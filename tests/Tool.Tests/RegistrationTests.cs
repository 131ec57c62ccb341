using Tool.Handler;
using Tool.MainForm;
using Xunit;

namespace Tool.Tests
{
    public class RegistrationTests
    {
        [Fact]
        public void EmptyAndMadeUpKeysAreRefusedAndNothingIsStored()
        {
            Assert.Equal("请输入注册码", Registration.Register("  "));
            Assert.False(new RegistrationManager().AddReg("3A9F0C2B7D11E4A5"));
            Assert.Equal("注册码无效", Registration.Register("not-a-key"));
            Assert.Null(new RegistrationManager().GetRegCode());
        }
    }
}
