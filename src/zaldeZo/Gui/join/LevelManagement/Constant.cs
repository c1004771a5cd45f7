/*
 * Holds small coordinate records for paths, stars, tokens and edges, and a Constant class of
 * shared colours and level-to-world lookups. Levels are grouped into worlds of LevelPerWorld
 * levels, and only worlds 1 to 8 have entries. Most level-based lookups convert with LevelToWorld
 * and then pick by world number. PointImages, GetStageName and GetStageIndex instead compare the
 * level with multiples of LevelPerWorld. Lookups past world 8 throw, except GetStageIndex, which
 * returns 0.
 */
using zaldeZo.Gui.join.LevelManagement.LevelItems;
using Microsoft.Xna.Framework;

namespace zaldeZo.Gui.join.LevelManagement
{
    public class PathData
    {
        public int X;
        public int Y;
    }
    public class StarData
    {
        public int X;
        public int Y;
    }
    public class TokenData
    {
        public int X;
        public int Y;
        public TokenData() { }

        public TokenData(int x, int y)
        {
            this.X = x;
            this.Y = y;
        }
    }
    public class EdgeData
    {
        public int StartX;
        public int StartY;
        public int EndX;
        public int EndY;
    }

    public class Constant
    {
        /// <summary>
        /// This field is static and not const, and every mapping below reads it at call time, so
        /// changing it regroups all levels at once.
        /// </summary>
        public static int LevelPerWorld = 20;

        public static Color RedColor = new Color(255, 51, 0);
        public static Color GreenColor = new Color(0, 204, 0);
        public static Color YellowColor = new Color(255, 204, 0);

        public static Color DarkGrayColor = Color.Gray;

        public static Color GrayColor = Color.Gray;

        /// <summary>
        /// Red only for GameState.ILoose; every other state, None included, gives black.
        /// </summary>
        public static Color PathColor(GameState gameState)
        {
            Color color = Color.Black;
            if (gameState == GameState.ILoose) {
                color = RedColor;
            }
            else if (gameState == GameState.None)
            {
                color = Color.Black;
            }
            return color;
        }

        /// <summary>
        /// Integer division groups the levels: level 20 gives 19/20 = 0, so world 1; level 21 gives
        /// 20/20 = 1, so world 2. Level 0 also gives world 1, because −1/20 truncates toward zero
        /// to 0.
        /// </summary>
        public static int LevelToWorld(int level)
        {

            return ((level - 1) / LevelPerWorld) + 1;

        }

        /// <summary>
        /// Inverse of LevelToWorld for the first level of a world: world 1 gives 1, world 2 gives
        /// 21, and world 8 gives 141.
        /// </summary>
        public static int FirstLevelOfWorld(int world)
        {

            return ((world - 1) * LevelPerWorld) + 1;
        }

        /// <summary>
        /// Converts the level to a world and then looks up that world's colour, so level 45 (world
        /// 3) gets HeartCase.
        /// </summary>
        public static Color GetCellBackgroundColor(int level)
        {
            return WorldCellBackgroundColor(LevelToWorld(level));
        }

        /// <summary>
        /// Throws for any world outside 1 to 8, for example world 9, which LevelToWorld returns for
        /// level 161.
        /// </summary>
        public static Color WorldCellBackgroundColor(int world)
        {
            if (world == 1)
                return StarCase;
            if (world == 2)
                return CloudCase;
            if (world == 3)
                return HeartCase;
            if (world == 4)
                return PolyCase;
            if (world == 5)
                return CircleCase;
            if (world == 6)
                return BoneCase;
            if (world == 7)
                return KittyCase;
            if (world == 8)
                return CrossCase;
            throw new System.Exception("Pas de CaseColor pour le niveau " + world.ToString());                
        }

        public static Color GetCellHighLightColor(int level) {
            return CellHighLightColor(LevelToWorld(level));
        }

        /// <summary>
        /// Picks the lighter partner of each WorldCellBackgroundColor entry, by the same world
        /// numbering.
        /// </summary>
        public static Color CellHighLightColor(int world)
        {

            if (world == 1)
                return StarCaseHighLight;
            if (world == 2)
                return CloudCaseHighLight;
            if (world == 3)
                return HeartCaseHighLight;
            if (world == 4)
                return PolyCaseHighLight;
            if (world == 5)
                return CircleCaseHighLight;
            if (world == 6)
                return BoneCaseHighLight;
            if (world == 7)
                return KittyCaseHighLight;
            if (world == 8)
                return CrossCaseHighLight;
            throw new System.Exception("Pas de CaseColor pour le niveau " + world.ToString());

        }

        /// <summary>
        /// Returns a content name for the world's collectible icon, such as "icon_heart" for levels
        /// 41 to 60.
        /// </summary>
        public static string CollectImage(int level)
        {
            return WorldIconImage(LevelToWorld(level));
        }

        public static string WorldIconImage(int world)
        {
            if (world == 1)
                return "icon_star";
            if (world == 2)
                return "icon_cloud";
            if (world == 3)
                return "icon_heart";
            if (world == 4)
                return "icon_poly";
            if (world == 5)
                return "icon_circles";
            if (world == 6)
                return "icon_bone";
            if (world == 7)
                return "icon_kitty";
            if (world == 8)
                return "icon_cross";
            throw new System.Exception("Pas de CollectImage pour le monde " + world.ToString());
        }

        public static string BackgroundImage(int level)
        {
            return WorldBackgroundImage(LevelToWorld(level));
        }

        /// <summary>
        /// Returns the background content name; the names match the icon names without the "icon_"
        /// prefix.
        /// </summary>
        public static string WorldBackgroundImage(int world)
        {
            if (world == 1)
                return "star";
            if (world == 2)
                return "cloud";
            if (world == 3)
                return "heart";
            if (world == 4)
                return "poly";
            if (world == 5)
                return "circles";
            if (world == 6)
                return "bone";
            if (world == 7)
                return "kitty";
            if (world == 8)
                return "cross";

            throw new System.Exception("Pas de BackgroundImage pour le monde " + world.ToString());
        }
        /// <summary>
        /// Uses the same bands as LevelToWorld for levels 1 to 160: 20 gives "case_star" and 21
        /// gives "case_cloud". Any level of 0 or below passes the first test, and 161 or above
        /// throws.
        /// </summary>
        public static string PointImages(int level)
        {

            if (level <= Constant.LevelPerWorld * 1)
                return "case_star";
            if (level <= Constant.LevelPerWorld * 2)
                return "case_cloud";
            if (level <= Constant.LevelPerWorld * 3)
                return "case_heart";
            if (level <= Constant.LevelPerWorld * 4)
                return "case_poly";
            if (level <= Constant.LevelPerWorld * 5)
                return "case_circles";
            if (level <= Constant.LevelPerWorld * 6)
                return "case_bone";
            if (level <= Constant.LevelPerWorld * 7)
                return "case_kitty";
            if (level <= Constant.LevelPerWorld * 8)
                return "case_cross";

            throw new System.Exception("Pas de CaseImage pour le niveau " + level.ToString());
        }

        /// <summary>
        /// Display name by band, so level 100 gives "Circle"; its exception text repeats the one in
        /// PointImages.
        /// </summary>
        public static string GetStageName(int level)
        {
            if (level <= Constant.LevelPerWorld * 1)
                return "Star";
            if (level <= Constant.LevelPerWorld * 2)
                return "Cloud";
            if (level <= Constant.LevelPerWorld * 3)
                return "Heart";
            if (level <= Constant.LevelPerWorld * 4)
                return "Poly";
            if (level <= Constant.LevelPerWorld * 5)
                return "Circle";
            if (level <= Constant.LevelPerWorld * 6)
                return "Bone";
            if (level <= Constant.LevelPerWorld * 7)
                return "Kitty";
            if (level <= Constant.LevelPerWorld * 8)
                return "Cross";

            throw new System.Exception("Pas de CaseImage pour le niveau " + level.ToString());
        }
        /// <summary>
        /// Same bands as GetStageName, but it returns 0 above 160 instead of throwing; level 0 or
        /// below returns 1.
        /// </summary>
        public static int GetStageIndex(int level)
        {
            if (level <= Constant.LevelPerWorld * 1)
                return 1;
            if (level <= Constant.LevelPerWorld * 2)
                return 2;
            if (level <= Constant.LevelPerWorld * 3)
                return 3;
            if (level <= Constant.LevelPerWorld * 4)
                return 4;
            if (level <= Constant.LevelPerWorld * 5)
                return 5;
            if (level <= Constant.LevelPerWorld * 6)
                return 6;
            if (level <= Constant.LevelPerWorld * 7)
                return 7;
            if (level <= Constant.LevelPerWorld * 8)
                return 8;

            return 0;
        }

        /// <summary>
        /// Each world has a base cell colour and a lighter highlight, chosen by
        /// WorldCellBackgroundColor and CellHighLightColor.
        /// </summary>
        public static Color StarCase = new Color(154, 224, 131);
        public static Color StarCaseHighLight = new Color(186, 235, 198);

        public static Color CloudCase = new Color(155, 217, 237);
        public static Color CloudCaseHighLight = new Color(192, 232, 245);

        public static Color CircleCase = new Color(219, 155, 214);
        public static Color CircleCaseHighLight = new Color(234, 190, 230);

        public static Color HeartCase = new Color(232, 110, 110); //red
        public static Color HeartCaseHighLight = new Color(242, 154, 154);

        public static Color PolyCase = new Color(255, 201, 126);
        public static Color PolyCaseHighLight = new Color(255, 222, 167);

        public static Color BoneCase = new Color(229, 229, 229);
        public static Color BoneCaseHighLight = new Color(240, 240, 240);

        public static Color KittyCase = new Color(254, 147, 213);
        public static Color KittyCaseHighLight = new Color(255, 192, 230);

        public static Color CrossCase = new Color(255, 243, 151);
        public static Color CrossCaseHighLight = new Color(255, 247, 190);

        public static Color Color7 = new Color(229, 32, 229);
        public static Color Color7H = new Color(232, 110, 230);

        /// <summary>
        /// These arrays must stay below the colour fields they list, because static initializers
        /// run in text order and an earlier position would capture default colours. Their index
        /// order (Star, Cloud, Circle, Heart, Poly, Kitty, Cross, Color7) is not world order, and
        /// Bone is not included.
        /// </summary>
        public static Color[] highlights = new Color[] { StarCaseHighLight, CloudCaseHighLight, CircleCaseHighLight, HeartCaseHighLight, PolyCaseHighLight, KittyCaseHighLight, CrossCaseHighLight, Color7H };

        public static Color[] Maincolors = new Color[] { StarCase, CloudCase, CircleCase, HeartCase, PolyCase, KittyCase, CrossCase, Color7 };

        private static int ColorIndex = 0;

        /// <summary>
        /// Returns an index from 0 to 7 that is valid in both Maincolors and highlights, so a main
        /// colour can be paired with its highlight. The index is also kept in ColorIndex.
        /// </summary>
        public static int GetRandomColor()
        {
            ColorIndex = new System.Random().Next(Constant.Maincolors.Length);

            return ColorIndex;
        }


    }
}
