/*
 * Reads an XML atlas description and turns its named entries into Sprite2D instances. The
 * constructor only parses the file; LoadSpriteSheet must then run to index the entries by name
 * before any lookup. The constructor leaves TextureAtlas null, so the caller assigns it before
 * GetSpriteFrame; otherwise the sprites carry a null texture. TextureAtlasXml and SpriteXml map
 * the XML attributes through XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PRIROVEX
{
    public class SpriteSheet
    {

        public  Texture2D TextureAtlas;
        /// <summary>
        /// Stays null for any sheetType other than TexturePacker, in which case LoadSpriteSheet
        /// throws.
        /// </summary>
        private TextureAtlasXml AtlasXml;
        Dictionary<string, SpriteXml> spriteXmlList;
        
        public SpriteSheet(string file, sheetType stype, ContentManager content)
        {
            spriteXmlList = new Dictionary<string, SpriteXml>();

            if (stype == sheetType.TexturePacker)
            {
                AtlasXml = TextureAtlasXml.FromFile("Content\\packed\\" + file + ".xml");
            }
        }
       public void LoadSpriteSheet()
        {
           
            foreach (SpriteXml xml in AtlasXml.Sprites)
            {
                // Dictionary.Add throws on a duplicate sprite name, so a repeated entry, or a
                // second call to this method, fails.
                spriteXmlList.Add(xml.Name, xml);
            }
        }

        public Sprite2D GetSpriteFrame(string spriteName)
        {
            SpriteXml info = GetSpriteXml(spriteName);
            Sprite2D sprite = null;
            // Any "r" attribute, whatever its text, marks the region as rotated; the centre pivot
            // (0.5,0.5) then maps through the swapped-axis formula in Sprite2D.
            if (info.Rotated != null)
            {
                sprite = new Sprite2D(TextureAtlas, info.Rectangle, new Vector2(info.Width, info.Height), new Vector2(0.5f, 0.5f), true);
            }
            else
            {
                sprite = new Sprite2D(TextureAtlas, info.Rectangle, new Vector2(info.Width, info.Height));
            }

            return sprite;
        }

        public SpriteXml GetSpriteXml(string spriteName)
        {

            SpriteXml xml;
            if (spriteXmlList.TryGetValue(spriteName, out xml))
            {
                return xml;
            }
            // An unknown name throws here; ContainsSprite lets callers test first.
            throw new Exception("value doesn't exist");

        }

        public bool ContainsSprite(string spritename)
        {
            return spriteXmlList.ContainsKey(spritename);
        }
    }


    [XmlRoot("TextureAtlas", IsNullable = false)]
    public class TextureAtlasXml
    {
        [XmlAttribute("imagePath")]
        public string ImagePath;

        [XmlAttribute("width")]
        public int Width;

        [XmlAttribute("height")]
        public int Height;

        [XmlElement("sprite")]
        public List<SpriteXml> Sprites;



        public static TextureAtlasXml FromFile(string str)
        {
            // OpenStream returns a Stream, so this resolves to the public overload that disposes
            // the stream after parsing.
            return TextureAtlasXml.FromStream(TitleContainer.OpenStream(str));
        }

        /// <summary>
        /// Unlike the public overload, this one leaves the stream open after parsing.
        /// </summary>
        static TextureAtlasXml FromStream(FileStream stream)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(TextureAtlasXml));
            return xmlSerializer.Deserialize(CreateSafeReader(stream)) as TextureAtlasXml;
        }
       
        /// <summary>
        /// Given a stream this parses it into a texture atlas description.
        /// </summary>
        /// <param name="stream">The stream to parse. Note this disposes this value.</param>
        /// <returns>The parsed texture atlas.</returns>
        public static TextureAtlasXml FromStream(Stream stream)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(TextureAtlasXml));
                return serializer.Deserialize(CreateSafeReader(stream)) as TextureAtlasXml;
            }
            finally
            {
                stream.Dispose();
            }
        }

        private static XmlReader CreateSafeReader(Stream stream)
        {
            // With DTD processing prohibited and no resolver, a document containing a DOCTYPE is
            // rejected and no external resource is fetched.
            return XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
        }
    }

    /// <summary>
    /// One atlas entry; x and y locate the region in the atlas, and w and h size it.
    /// </summary>
    public class SpriteXml
    {
        [XmlAttribute("n")]
        public string Name;

        [XmlAttribute("x")]
        public int X;

        [XmlAttribute("y")]
        public int Y;

        [XmlAttribute("w")]
        public int Width;

        [XmlAttribute("h")]
        public int Height;


        /// <summary>
        /// Kept as a string so that an absent attribute, which leaves null, can be told apart from
        /// one that is present.
        /// </summary>
        [XmlAttribute("r")]
        public string Rotated;

        public Rectangle Rectangle
        {
            get
            {
                return new Rectangle(X, Y, Width, Height);
            }
        }
    }

    /// <summary>
    /// Format of an atlas description file.
    /// </summary>
    public enum sheetType
    {
        TexturePacker,
    }
}
