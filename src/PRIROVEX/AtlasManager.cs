/*
 * Holds a list of sprite sheets and finds a named sprite across them. Each constructor replaces
 * the static SharAtlasManager with the newest instance. Sheets are loaded as they are added, and
 * lookups scan them in the order they were added.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PRIROVEX
{
    public class AtlasManager
    {
        public static AtlasManager SharAtlasManager;
        public List<SpriteSheet> sheetlist;

        public AtlasManager()
        {
            sheetlist = new List<SpriteSheet>();
            SharAtlasManager = this;
        }

        public AtlasManager(GameServiceContainer services)
        {
            sheetlist = new List<SpriteSheet>();
            SharAtlasManager = this;
        }

        public void AddSpriteSheet(SpriteSheet sheet)
        {
            // Loading comes before listing, so every listed sheet has run LoadSpriteSheet.
            sheet.LoadSpriteSheet();
            sheetlist.Add(sheet);
        }

        public void AddSpriteSheet(string file, PRIROVEX.sheetType stype, ContentManager content)
        {
            SpriteSheet sheet = new SpriteSheet(file, stype, content);
            sheet.LoadSpriteSheet();
            sheetlist.Add(sheet);
        }

        //Search a Sprite2D in AtlasManagers
        public Sprite2D GetSprite(String spriteName)
        {
            // ".png" is appended, so callers pass names without it ("hero" looks up "hero.png").
            // The first sheet holding the name wins, and null means none does.
            for (int i = 0; i < sheetlist.Count; i++)
            {
                if (sheetlist[i].ContainsSprite(spriteName+".png"))
                {
                    return sheetlist[i].GetSpriteFrame(spriteName + ".png"); //return the first occurency.
                }
            }
            return null;
        }
    }
}
