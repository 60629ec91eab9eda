/*
 * Unit tests for MainViewModel, wired to a real MainViewModelEvents and to a factory that returns
 * Moq mocks in place of column headers and filters. SetUp builds three persons from a mocked
 * repository, all sharing one mocked cars repository. It then constructs the view model, which
 * asks the factory for its columns. Each test changes what a mocked filter or header reports,
 * raises the matching event through the shared events object, and checks the view model's reaction
 * through Persons, ColumnHeaders or setter calls on the mocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using NUnit.Framework;
using Moq;

using MasterDetailDemo.ViewModel;
using MasterDetailDemo.ViewModel.Helpers.Abstract;
using MasterDetailDemo.ViewModel.Helpers.Concrete;
using MasterDetailDemo.ViewModel.AbstractLocators;
using MasterDetailDemo.Model.Entities;
using MasterDetailDemo.Model.Repositories.Abstract;
using MasterDetailDemo.ViewModel.Factories;

namespace MasterDetailDemo.Tests
{
    [TestFixture]
    public class MainViewModelTests
    {
        #region Fields

        /// <summary>
        /// The same instance is handed to the view model, so events raised here reach it.
        /// </summary>
        private MainViewModelEvents _mainViewModelEvents;
        private MockColumnHeaderFactory _columnHeaderFactory;
        private MainViewModel _mainVM;

        #endregion

        #region Public methods

        [SetUp]
        public void SetUp()
        {
            Mock<IPersonsRepository> personsRepositoryMock = new Mock<IPersonsRepository>();

            Mock<ICarsRepository> carsRepositoryMock = new Mock<ICarsRepository>();
            carsRepositoryMock.Setup(x => x.Cars)
                .Returns(new Car[] { 
                    new Car() { ID = 1, FirstRegDate = DateTime.ParseExact("01012008", "MMddyyyy", null), Make = "Opel", Model = "Astra" },
                    new Car() { ID = 2, FirstRegDate = DateTime.ParseExact("01012007", "MMddyyyy", null), Make = "Dacia", Model = "Logan" },
                    new Car() { ID = 3, FirstRegDate = DateTime.ParseExact("01012007", "MMddyyyy", null), Make = "Renault", Model = "Clio" } 
                });

            // Two persons share FirstName1, and the birth dates 1995, 1985 and 2000 are all
            // distinct. The sort test relies on this: first names tie, birth dates don't.
            personsRepositoryMock.Setup(x => x.Persons)
                .Returns(new Person[] { 
                    new Person() { ID = 1, FirstName = "FirstName1", LastName = "LastName1", BirthDate = DateTime.ParseExact("11111995", "MMddyyyy", null), IsSmoker = true, CarsOwned = carsRepositoryMock.Object },
                    new Person() { ID = 2, FirstName = "FirstName1", LastName = "LastName2", BirthDate = DateTime.ParseExact("11111985", "MMddyyyy", null), IsSmoker = false, CarsOwned = carsRepositoryMock.Object },
                    new Person() { ID = 3, FirstName = "FirstName2", LastName = "LastName3", BirthDate = DateTime.ParseExact("11112000", "MMddyyyy", null), IsSmoker = true, CarsOwned = carsRepositoryMock.Object }
                });

            this._mainViewModelEvents = new MainViewModelEvents();
            // Sized for four columns. Each Create call takes the next slot, so more than four
            // Create calls would index past the end of FilterLocatorMocks and throw.
            this._columnHeaderFactory = new MockColumnHeaderFactory(4);
            this._mainVM = new MainViewModel(personsRepositoryMock.Object, this._mainViewModelEvents, this._columnHeaderFactory);
        }

        [Test]
        public void Check_Object_Creation()
        {
            Assert.AreEqual(3, this._mainVM.Persons.Count);
            Assert.AreEqual(4, this._mainVM.ColumnHeaders.Count);
        }

        [Test]
        public void OneFilterActivated_TwoPersonsGetSelected()
        {
            // Moq answers with the latest Setup, so this overrides the false set in Create. With
            // the first filter of the first column active, the raised event is expected to narrow
            // Persons from three to two.
            this._columnHeaderFactory.FilterLocatorMocks[0][0]
                .Setup(x => x.IsActive)
                .Returns(true);

            this._mainViewModelEvents.RaiseColumnHeaderFiltersChanged();
            Assert.AreEqual(2, this._mainVM.Persons.Count);
        }

        [Test]
        public void OneFilterDeactivated_AllPersonsGetSelected()
        {
            this._columnHeaderFactory.FilterLocatorMocks[1][0]
                .Setup(x => x.IsActive)
                .Returns(true);

            this._mainViewModelEvents.RaiseColumnHeaderFiltersChanged();
            Assert.AreEqual(1, this._mainVM.Persons.Count);

            // This Setup returns false again, putting every filter back to inactive, so the next
            // event should restore all three persons.
            this._columnHeaderFactory.FilterLocatorMocks[1][0]
                .Setup(x => x.IsActive)
                .Returns(false);

            this._mainViewModelEvents.RaiseColumnHeaderFiltersChanged();
            Assert.AreEqual(3, this._mainVM.Persons.Count);
        }

        [Test]
        public void FirstColumnHeaderPopupGetsDeactivated_When_SecondColumnHeaderPopupGetsActivated()
        {
            this._columnHeaderFactory.ColumnHeaderLocatorMocks[0]
                .Setup(x => x.IsHeaderPopupOpen)
                .Returns(true);

            this._columnHeaderFactory.ColumnHeaderLocatorMocks[1]
                .Setup(x => x.IsHeaderPopupOpen)
                .Returns(true);

            // Both headers report open, but only column 1 is named as the one that changed. It
            // should stay open while every other header is closed.
            this._mainViewModelEvents.RaiseIsHeaderPopupOpenChanged(this._columnHeaderFactory.ColumnHeaderLocatorMocks[1].Object);

            for (int i = 0; i < this._columnHeaderFactory.ColumnHeaderLocatorMocks.Count; i++)
            {
                if (i != 1)
                {
                    // Loose mocks record property sets without any setup, so VerifySet can confirm
                    // the view model wrote false.
                    this._columnHeaderFactory.ColumnHeaderLocatorMocks[i].VerifySet(x => x.IsHeaderPopupOpen = false);
                }
            }
            this._columnHeaderFactory.ColumnHeaderLocatorMocks[1].VerifySet(x => x.IsHeaderPopupOpen = false, Times.Never());
        }

        [Test]
        public void SortBy_FirstNameAsc_ThenBy_BirthdateDesc()
        {
            // Check first name sorting
            Person[] orderedPersons = this._mainVM.Persons.OrderBy(x => x.FirstName).ToArray();

            this._mainVM.SortCommand.Execute("FirstName");

            bool isPassed = true;
            for (int i = 0; i < this._mainVM.Persons.Count; i++)
            {
                if (this._mainVM.Persons[i].FirstName != orderedPersons[i].FirstName)
                {
                    isPassed = false;
                    break;
                }
            }
            Assert.IsTrue(isPassed, "Sorting has failed by first name.");

            //Check for birthdate sorting
            orderedPersons = this._mainVM.Persons.OrderByDescending(x => x.BirthDate).ToArray();

            // The sort is executed twice on the same property. The test expects the second call to
            // flip the order to descending: 2000, 1995, 1985.
            this._mainVM.SortCommand.Execute("BirthDate");
            this._mainVM.SortCommand.Execute("BirthDate");

            isPassed = true;
            for (int i = 0; i < this._mainVM.Persons.Count; i++)
            {
                if (this._mainVM.Persons[i].BirthDate != orderedPersons[i].BirthDate)
                {
                    isPassed = false;
                    break;
                }
            }
            Assert.IsTrue(isPassed, "Sorting has failed by birth date.");
        }

        [TearDown]
        public void TearDown()
        {

        }

        #endregion

        #region Private types

        /// <summary>
        /// Replaces real column headers with mocks and keeps them by column index, so tests can
        /// change what each header and filter reports after the view model is built.
        /// </summary>
        private class MockColumnHeaderFactory : ColumnHeaderFactory
        {
            #region Properties

            public List<Mock<IColumnHeaderLocator>> ColumnHeaderLocatorMocks { get; private set; }
            public List<Mock<IFilterLocator>>[] FilterLocatorMocks { get; private set; }

            #endregion

            #region Constructors

            public MockColumnHeaderFactory(int numberOfColumns)
            {
                this.ColumnHeaderLocatorMocks = new List<Mock<IColumnHeaderLocator>>();
                this.FilterLocatorMocks = new List<Mock<IFilterLocator>>[numberOfColumns];

                for (int i = 0; i < numberOfColumns; i++)
                {
                    this.FilterLocatorMocks[i] = new List<Mock<IFilterLocator>>();
                }
            }

            #endregion

            #region Public methods

            public override IColumnHeaderLocator Create(IMainViewModelEvents mainVMEvents, string headerText, string propertyName, List<string> filterTexts)
            {
                Mock<IColumnHeaderLocator> retVal = new Mock<IColumnHeaderLocator>();
                this.ColumnHeaderLocatorMocks.Add(retVal);

                // This is the index of the mock just added: the first Create call gets 0, the
                // second 1, and so on. Header mocks and filter mock lists share this index.
                int currentColumnIndex = this.ColumnHeaderLocatorMocks.Count - 1;
                foreach (string ft in filterTexts)
                {
                    Mock<IFilterLocator> filterMock = new Mock<IFilterLocator>();
                    filterMock.Setup(x => x.FilterText).Returns(ft);
                    // Filters start inactive; tests override this for individual filters.
                    filterMock.Setup(x => x.IsActive).Returns(false);
                    this.FilterLocatorMocks[currentColumnIndex].Add(filterMock);
                }

                // The collection holds the filter mocks' objects, so later Setups on those mocks
                // show through this header's Filters.
                retVal.Setup(x => x.Filters).Returns(new ObservableCollection<IFilterLocator>(this.FilterLocatorMocks[currentColumnIndex].Select(x => x.Object)));

                return retVal.Object;
            }

            #endregion
        }

        #endregion
    }
}
