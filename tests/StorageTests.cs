/*
 * Tests the storage demo's save and load buttons. TapSaveAndLoad runs a new game, taps save at
 * (100, 100) if asked to, always taps load at (300, 100), and returns the loaded data.
 */
extern alias p001;
using System.IO.IsolatedStorage;
using Xunit;
using Game1 = p001::Project.Game1;
using SaveGameData = p001::Project.SaveGameData;

namespace Tests
{
    public class StorageTests
    {
        static SaveGameData TapSaveAndLoad(bool save)
        {
            using Game1 game = Run.Start<Game1>();
            if (save)
                Run.Tap(game, 100, 100);
            Run.Tap(game, 300, 100);
            Assert.True(Run.Get<bool>(game, "loaded"));
            Run.Draw(game);
            return Run.Get<SaveGameData>(game, "savedata");
        }

        [Fact]
        public void SaveThenLoadShowsTheSavedDataAndAFreshGameLoadsItToo()
        {
            SaveGameData saved = TapSaveAndLoad(true);
            Assert.Equal("John Doe", saved.Name);
            Assert.InRange(saved.Score, 500, 4999);
            // A new game that only loads gets data equal to the saved data, so the save outlives
            // the game that wrote it.
            Assert.Equal(saved, TapSaveAndLoad(false));
        }

        [Fact]
        public void LoadWithNothingSavedGivesEmptyData()
        {
            // Deleting the save file first means loading gives a default SaveGameData.
            IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForApplication();
            if (storage.FileExists("StorageDemo\\savegame.dat"))
                storage.DeleteFile("StorageDemo\\savegame.dat");

            Assert.Equal(new SaveGameData(), TapSaveAndLoad(false));
        }
    }
}
