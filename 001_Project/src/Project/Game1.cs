using System;
using System.IO;
using System.Linq;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

using GameLibrary;

namespace Project
{
	/// <summary>
	/// CS2113B Storage Example
	/// This code loads data into the IsolatedStorageFile and loads them back.
	/// </summary>
	public class Game1 : Microsoft.Xna.Framework.Game
	{
		//XNA Framework
		GraphicsDeviceManager graphics;
		SpriteBatch spriteBatch;	
		SpriteFont font;
        Random rand;
		
		//Actuators
		TouchLocation oldTouch;
		
		//Save Game filenames
		const string directory = "StorageDemo";  // The directory in which data will be saved
		/// <summary>
		/// Must lie inside the directory, which SaveData creates before opening the file.
		/// </summary>
		const string filename = "StorageDemo\\savegame.dat";

		//Object variables
        Button[] buttons;
        SaveGameData savedata;
        /// <summary>
        /// Index of the button hit on the last press; -1 means none, and it is cleared once the
        /// action runs.
        /// </summary>
        int current = -1;

        /// <summary>
        /// Draw reads savedata only when this is true, so a save alone never shows stale data.
        /// </summary>
        bool loaded = false;
		
		/*---------- Core Methods ------------*/

		public Game1 ()
		{
			graphics = new GraphicsDeviceManager (this);

			Content.RootDirectory = "Content";

			// Frame rate is 30 fps by default for Windows Phone; 333333 ticks is 1/30 s.
			TargetElapsedTime = TimeSpan.FromTicks (333333);

			oldTouch = new TouchLocation ();
            rand = new Random();
		}

		/// <summary>
		/// Allows the game to perform any initialization it needs to before starting to run.
		/// This is where it can query for any required services and load any non-graphic
		/// related content.  Calling base.Initialize will enumerate through any components
		/// and initialize them as well.
		/// </summary>
		protected override void Initialize ()
		{
			base.Initialize ();
		}
		
		/// <summary>
		/// Load content for the game
		/// </summary>
		protected override void LoadContent ()
		{
			spriteBatch = new SpriteBatch (GraphicsDevice);
			font = Content.Load<SpriteFont>("WascoSans");

            buttons = new Button[2];
            buttons[0] = new Button(Content, spriteBatch, font);
            buttons[0].text = "Save";
            buttons[0].position = new Vector2(100, 100);

            buttons[1] = new Button(Content, spriteBatch, font);
            buttons[1].text = "Load";
            buttons[1].position = new Vector2(300, 100);

		}
		

		/// <summary>
		/// Allows the game to run logic such as updating the world,
		/// checking for collisions, gathering input, and playing audio.
		/// 
		/// Pressing buttons will trigger the SaveData and LoadData methods below
		/// </summary>
		/// <param name="gameTime">Provides a snapshot of timing values.</param>
		protected override void Update (GameTime gameTime)
		{			
			GamePadState currentState = GamePad.GetState (PlayerIndex.One);
       
        	if (currentState.Buttons.Back == ButtonState.Pressed)
        	    Exit ();
		
			//Open your actuators
			TouchCollection touches = TouchPanel.GetState ();
			
			//Go through the POINTERS
			if (touches.Count > 0) {
				// Only the first touch point is considered.
				TouchLocation t = touches [0];   //There can be multiple pointers, eg. multi-touch
				
				//COMPARTIVE METHOD
				//Determine what button was pressed
				if (t.State == TouchLocationState.Pressed) {

                    current = -1;
                    int i = 0;
                    foreach (Button b in buttons)
                    {
                        int x = (int)t.Position.X;
                        int y = (int)t.Position.Y;

                        if (b.Boundary().Contains(x, y)) {
                            current = i;
                            break;
                        }
                        i++;
                    }
				}
				
				//Save the current actuator data
				oldTouch = t;
			}

            if (current == 0)
            {
                // New random score in 500..4999 on each save.
                savedata = new SaveGameData();
                savedata.Name = "John Doe";
                savedata.Score = rand.Next(500, 5000);
                
                SaveData(savedata);

                loaded = false;
                current = -1;
            }
            else if (current == 1)
            {
                // When no file exists this returns an empty struct: null Name, Score 0.
                savedata = LoadData();
                loaded = true;
                current = -1;
            }

        	base.Update (gameTime);
		}

		/// <summary>
		/// This is called when the game should draw itself.
		/// </summary>
		/// <param name="gameTime">Provides a snapshot of timing values.</param>
		protected override void Draw (GameTime gameTime)
		{
            GraphicsDevice.Clear (Color.Black);
			
			//Load our graphics
			spriteBatch.Begin (SpriteSortMode.FrontToBack, BlendState.AlphaBlend);

            print(0, 0, "Storage Demo", Color.White);
			
            foreach (Button b in buttons)
            {
                b.Draw();
            }

            if (loaded)
            {
                int x = 100;
                int y = 200;
                print(x, y, "Loaded data:\n\nName: " + savedata.Name +
                            "\nScore: " + savedata.Score.ToString() + "\n", Color.White);
            }
			
			//Send the lot to the graphics card
			spriteBatch.End ();

			base.Draw (gameTime);
		}

        private void print(int x, int y, string text, Color color)
        {
            Vector2 pos = new Vector2(x, y);

            spriteBatch.DrawString(font, text, pos, color);
        }

		/// <summary>
		/// Saves the data to the device IsolatedStorage.
		/// </summary>
		private void SaveData (SaveGameData data)
		{
			// Per-application store, so data survives restarts but is not shared with other apps.
			using IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForApplication ();
			if (!storage.DirectoryExists (directory))
				storage.CreateDirectory (directory);
			
			//Isolated Storage filename
			using (IsolatedStorageFileStream fstream = new IsolatedStorageFileStream(filename, FileMode.Create, storage))
			{
				//Write Data
				var serializer = new XmlSerializer(typeof(SaveGameData));
				// XmlSerializer writes only the public fields Name and Score.
				serializer.Serialize(fstream, data);
			}
		}
		
		/// <summary>
		/// Loads the game or other data.
		/// </summary>
		/// <returns>
		/// Returns empty data if nothing has been saved or it has been deleted.
		/// </returns>
		private SaveGameData LoadData ()
		{
			using IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForApplication ();

			if (!storage.FileExists (filename))
				return new SaveGameData ();
			
			using (IsolatedStorageFileStream fstream = new IsolatedStorageFileStream(filename, FileMode.Open, storage))
			{
			
				var serializer = new XmlSerializer(typeof(SaveGameData));

                // Malformed or partly written XML throws here and is not caught.
                SaveGameData data = (SaveGameData)serializer.Deserialize(fstream);

				return data;
			}
		}

	}
}
