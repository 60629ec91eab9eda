/*
 * Unit tests for ColumnHeaderViewModel, built against a Moq mock of IMainViewModelEvents so no
 * real event hub is needed. One test checks that the constructor arguments show up as HeaderText,
 * PropertyName and one filter per text. The other checks that opening the header popup reports
 * that same view model instance to the events mock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using Moq;

using MasterDetailDemo.ViewModel;
using MasterDetailDemo.ViewModel.Helpers.Abstract;

namespace MasterDetailDemo.Tests
{
    [TestFixture]
    public class ColumnHeaderViewModelTests
    {
        #region Public methods

        [Test]
        public void Check_Object_Creation()
        {
            Mock<IMainViewModelEvents> mainViewModelEventsMock = new Mock<IMainViewModelEvents>();
            List<string> filterTexts = new List<string>() { "a", "b", "c" };
            ColumnHeaderViewModel columnHeaderVM = new ColumnHeaderViewModel(mainViewModelEventsMock.Object, "Header", "PropName", filterTexts);

            Assert.AreEqual("Header", columnHeaderVM.HeaderText);
            Assert.AreEqual("PropName", columnHeaderVM.PropertyName);
            // Three filter texts are passed in, so three filters are expected.
            Assert.AreEqual(3, columnHeaderVM.Filters.Count);
            Assert.IsFalse(columnHeaderVM.IsHeaderPopupOpen);
        }

        [Test]
        public void ColumnHeaderOpened_Invokes_RaiseIsHeaderPopupOpenChanged_On_MainViewModelEvents()
        {
            Mock<IMainViewModelEvents> mainViewModelEventsMock = new Mock<IMainViewModelEvents>();
            ColumnHeaderViewModel columnHeaderVM = new ColumnHeaderViewModel(mainViewModelEventsMock.Object, "Header", "PropName", new List<string>());

            // Setting the property is the only action, so the Verify fails unless this exact
            // instance reached the mock.
            columnHeaderVM.IsHeaderPopupOpen = true;
            mainViewModelEventsMock.Verify(x => x.RaiseIsHeaderPopupOpenChanged(columnHeaderVM), "RaiseIsHeaderPopupOpenChanged () was not called.");
        }

        #endregion
    }
}
