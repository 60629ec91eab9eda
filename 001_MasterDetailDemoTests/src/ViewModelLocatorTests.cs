using System;
using System.Linq;
using NUnit.Framework;

using MasterDetailDemo.ViewModel;
using MasterDetailDemo.Model.Entities;

namespace MasterDetailDemo.Tests
{
    /// <summary>
    /// Goes through the program's own joining: the locator reads the WPF program's App.config,
    /// which binds the XML repository to the data file shipped beside the program, and the main
    /// view model gets the real headers, filters and event hub.
    /// </summary>
    [TestFixture]
    public class ViewModelLocatorTests
    {
        #region Fields

        private string _currentDirectory;
        private MainViewModel _mainVM;

        #endregion

        #region Public methods

        [SetUp]
        public void SetUp()
        {
            // The configured file path is relative, as when the program starts from its own folder.
            this._currentDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = TestContext.CurrentContext.TestDirectory;
            this._mainVM = new ViewModelLocator().Main;
        }

        [Test]
        public void Main_Holds_Persons_And_Cars_Of_Shipped_File()
        {
            Assert.AreEqual(4, this._mainVM.Persons.Count);
            Person mary = this._mainVM.Persons.Single(x => x.LastName == "Brown");
            Assert.AreEqual(new DateTime(1990, 11, 11), mary.BirthDate);
            Car car = mary.CarsOwned.Cars.Single();
            Assert.AreEqual("Dacia", car.Make);
            Assert.AreEqual("Logan", car.Model);
            Assert.AreEqual(new DateTime(2010, 4, 20), car.FirstRegDate);
        }

        [Test]
        public void Checking_Filter_Values_Filters_Persons()
        {
            this._mainVM.ColumnHeaders["FirstName"].Filters.Single(x => x.FilterText == "John").IsActive = true;
            CollectionAssert.AreEquivalent(new[] { "Smith", "Taylor" }, this._mainVM.Persons.Select(x => x.LastName));

            // Values of one column widen the choice; another column narrows it.
            this._mainVM.ColumnHeaders["FirstName"].Filters.Single(x => x.FilterText == "Anna").IsActive = true;
            this._mainVM.ColumnHeaders["IsSmoker"].Filters.Single(x => x.FilterText == "True").IsActive = true;
            CollectionAssert.AreEquivalent(new[] { 1, 4 }, this._mainVM.Persons.Select(x => x.ID));
        }

        [Test]
        public void Opening_One_Header_Popup_Closes_The_Others()
        {
            this._mainVM.ColumnHeaders["FirstName"].IsHeaderPopupOpen = true;
            this._mainVM.ColumnHeaders["LastName"].IsHeaderPopupOpen = true;

            Assert.IsFalse(this._mainVM.ColumnHeaders["FirstName"].IsHeaderPopupOpen);
            Assert.IsTrue(this._mainVM.ColumnHeaders["LastName"].IsHeaderPopupOpen);
        }

        [TearDown]
        public void TearDown()
        {
            ViewModelLocator.Cleanup();
            Environment.CurrentDirectory = this._currentDirectory;
        }

        #endregion
    }
}
