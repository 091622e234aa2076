/*
 * Checks the data layer against a store opened by TestStore.Open. One test checks that inserts
 * return distinct ids and that a read returns the stored fields. The other checks that repeated
 * GetModel calls on every DAL do not leave file handles open.
 */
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
            // Insert returns the new row's id, and GetModel(b) must read back the second row with
            // its Name and IsIncluded.
            Assert.NotEqual(a, b);
            SolutionEntity m = SolutionDAL.Singleton.GetModel(b);
            Assert.Equal("b", m.Name);
            Assert.True(m.IsIncluded);
        }

        [Fact]
        public void GetModelClosesItsConnection()
        {
            TestStore.Open();
            // The count of entries in /proc/self/fd gives the number of open file descriptors, so
            // this test needs Linux procfs.
            int before = System.IO.Directory.GetFiles("/proc/self/fd").Length;
            for (int round = 0; round < 3; round++)
            {
                SolutionDAL.Singleton.GetModel(1);
                ProjDAL.Singleton.GetModel(1);
                TemplateDAL.Singleton.GetModel(1);
                DataServerDAL.Singleton.GetModel(1);
                DataBaseDAL.Singleton.GetModel(1);
                DataTableDAL.Singleton.GetModel(1);
                DataFieldDAL.Singleton.GetModel(1);
            }
            // There are 21 calls (7 DALs × 3 rounds), so a leaked handle per call would exceed
            // this slack of 2.
            Assert.InRange(System.IO.Directory.GetFiles("/proc/self/fd").Length, 0, before + 2);
        }
    }
}
