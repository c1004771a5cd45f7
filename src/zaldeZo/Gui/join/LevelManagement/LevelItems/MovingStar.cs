/*
 * Tracks one picked-up star as it travels from its pickup rectangle toward a destination
 * rectangle, keeping a floating position that starts at the pickup's centre.
 */
using System;
using Microsoft.Xna.Framework;

namespace zaldeZo.Gui.join.LevelManagement.LevelItems
{
    public class MovingStar
    {
        public PickUp PickUp;
        public Rectangle Destination;
        public Rectangle Origine;
        public Vector2 RealPosition;
        public bool DestinationReach;
        public double derniereDistanceRestante;
        
        public MovingStar(PickUp pickUp, Rectangle destination)
        {
            PickUp = pickUp;
            Destination = destination;
            Origine = pickUp.Location;
            RealPosition = new Vector2(pickUp.Location.Center.X, pickUp.Location.Center.Y);
            DestinationReach = false;
            // Positive infinity makes any first finite distance compare as smaller.
            derniereDistanceRestante = Double.PositiveInfinity;
        }
    }
}
