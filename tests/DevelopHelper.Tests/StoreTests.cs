using System;
using DevelopHelper.DAL;
using DevelopHelper.Model;
using Xunit;

namespace DevelopHelper.Tests
{
    public class StoreTests
    {
        [Fact]
        public void TwoInsertsGetTwoIds()
        {
            TestStore.Open();
            int a = SolutionDAL.Singleton.Insert(new SolutionEntity { Name = "a", Guid = Guid.NewGuid() });
            int b = SolutionDAL.Singleton.Insert(new SolutionEntity { Name = "b", Guid = Guid.NewGuid(), IsIncluded = true });
            Assert.NotEqual(a, b);
            SolutionEntity m = SolutionDAL.Singleton.GetModel(b);
            Assert.Equal("b", m.Name);
            Assert.True(m.IsIncluded);
        }
    }
}
