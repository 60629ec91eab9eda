/*
 * Unit tests for FilterViewModel, with a Moq mock standing in for IMainViewModelEvents. They check
 * that construction keeps the filter text and leaves the filter inactive. They also check that
 * switching IsActive on, and then off, notifies the events mock once for each change.
 */
using System;
using NUnit.Framework;
using Moq;

using MasterDetailDemo.ViewModel;
using MasterDetailDemo.ViewModel.Helpers.Abstract;

namespace MasterDetailDemo.Tests
{
    [TestFixture]
    public class FilterViewModelTests
    {
        #region Public methods

        [SetUp]
        public void SetUp()
        {

        }

        [Test]
        public void Check_Object_Creation()
        {
            Mock<IMainViewModelEvents> mainViewModelEventsMock = new Mock<IMainViewModelEvents>();
            FilterViewModel filter = new FilterViewModel(mainViewModelEventsMock.Object, "Filter text");

            Assert.AreEqual("Filter text", filter.FilterText);
            Assert.IsFalse(filter.IsActive);
        }

        [Test]
        public void FilterActivated_Invokes_RaiseColumnHeaderFiltersChanged_On_MainViewModelEvents()
        {
            Mock<IMainViewModelEvents> mainViewModelEventsMock = new Mock<IMainViewModelEvents>();
            FilterViewModel filter = new FilterViewModel(mainViewModelEventsMock.Object, "Test");

            filter.IsActive = true;
            mainViewModelEventsMock.Verify(x => x.RaiseColumnHeaderFiltersChanged(), Times.Once(), "RaiseColumnHeaderFiltersChanged () was not called.");

            filter.IsActive = false;
            // The mock counts calls over its whole life, so deactivating must add the second call
            // and bring the total to exactly two.
            mainViewModelEventsMock.Verify(x => x.RaiseColumnHeaderFiltersChanged(), Times.Exactly(2), "RaiseColumnHeaderFiltersChanged () was not called.");
        }

        [TearDown]
        public void TearDown()
        {

        }

        #endregion
    }
}
