using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MRPG.RoguePuzzle
{
    // The Rogue Puzzle Controller handles the gameplay of the Puzzle Scene and determines when a match is won or lost
    public partial class RoguePuzzleController : MRPGObject
    {
        // This method determines if no illegal moves have been made by monsters. An illegal move is any position that
        // overlaps a tile or where two monsters have switched positions
        private bool ReassessMonsterPotentialMovement()
        {
            // Occupants are put in sortNormal order first so the scan always runs in the same
            // order.
            occupants.Sort( sortNormal );

            bool ok = true;

            // Check all monsters against all avatars
            foreach ( RoguePuzzleAvatar avatar in occupants )
            {
                if ( avatar.Alive && avatar.Type != RoguePuzzleAvatarType.Player && avatar.Type != RoguePuzzleAvatarType.Snake )
                {
                    // A monster whose current tile is VineTripped is never checked as a mover
                    // here, though it can still be the other side of a clash.
                    if ( !( map.Tile[avatar.MapPosition.X, avatar.MapPosition.Y].VineTripped ) )
                    {
                        foreach ( RoguePuzzleAvatar avatar2 in occupants )
                        {
                            if ( avatar2 != avatar && avatar2.Alive && avatar2.Type != RoguePuzzleAvatarType.Player && avatar2.Type != RoguePuzzleAvatarType.Snake )
                            {   
                                if ( avatar.MapPositionPotential == avatar2.MapPositionPotential ) { ok = false; }
                                // This catches two monsters trading tiles, which would not show up
                                // as a shared target.
                                if ( avatar.MapPosition == avatar2.MapPositionPotential && avatar2.MapPosition == avatar.MapPositionPotential ) { ok = false; }
                            }

                            // Snakes are stationary, so they do not have to be checked against each other. This saves cycles
                            // Snakes are the same as "walls" as far as illegal potential moves are concerned
                            if ( avatar2.Type == RoguePuzzleAvatarType.Snake && avatar.MapPositionPotential == avatar2.MapPosition )
                            {
                                ok = false;
                            }
                        }
                    }
                }
            }

            // This returns false on any clash, so the caller can run a correction pass and then
            // check again.
            return ok;
        }

        // This method determines if no illegal moves have been made for blocks and flame pillars moving around on the map
        // Blocks and pillars should reassess after monsters, since they may be pushed into monsters. Conveniently, monsters
        // cannot push blocks and pillars around
        private bool ReassessBlockPotentialMovement()
        {
            occupants.Sort( sortNormal );
            
            bool ok = true;

            foreach ( RoguePuzzleAvatar avatar in occupants )
            {
                if ( avatar.Type == RoguePuzzleAvatarType.Block || avatar.Type == RoguePuzzleAvatarType.FlamePillar )
                {
                    if ( avatar.Alive )
                    {
                        foreach ( RoguePuzzleAvatar avatar2 in occupants )
                        {
                            // This compares against every living occupant, player and monsters
                            // included, so a block pushed onto a monster's target fails.
                            if ( avatar != avatar2 && avatar2.Alive && avatar.MapPositionPotential == avatar2.MapPositionPotential ) { ok = false; }
                        }
                    }
                }
            }

            return ok;
        }

        // This method corrects monsters for illegal potential moves. It takes a section of code to do multiple passes, better ensuring that
        // the correct illegal move is rolled back with consideration for move priority and that all subsequent illegal moves are caught
        // If the movement of a monster is blocked, other monsters can re-evaluate their potential movement.
        // Note that it is not necessary to roll back illegal moves of blocks and cauldrons by monsters
        private void CorrectMonsterPotentialMovement()
        {
            // The sortReverse order decides which avatar of a clashing pair is visited first and
            // gets rolled back.
            occupants.Sort( sortReverse );

            foreach ( RoguePuzzleAvatar avatar in occupants )
            {
                // Snakes can pass this test, but as stationary avatars their potential should
                // match their position, so the wall check below only hits them when another
                // monster targets their own tile.
                if ( avatar.Alive && avatar.Type != RoguePuzzleAvatarType.Player && avatar.Type != RoguePuzzleAvatarType.Block && avatar.Type != RoguePuzzleAvatarType.FlamePillar )
                {
                    if ( !( map.Tile[avatar.MapPosition.X, avatar.MapPosition.Y].VineTripped ) )
                    {
                        foreach ( RoguePuzzleAvatar avatar2 in occupants )
                        {
                            if ( avatar2 != avatar && avatar2.Alive && avatar2.Type != RoguePuzzleAvatarType.Player && avatar2.Type != RoguePuzzleAvatarType.Snake )
                            {
                                // Only the outer avatar is rolled back, and later comparisons in
                                // this loop see whatever that call leaves in its potential
                                // position.
                                if ( avatar.MapPositionPotential == avatar2.MapPositionPotential ) { CorrectSpecificMonsterPotentialMovement( avatar ); }
                                if ( avatar.MapPosition == avatar2.MapPositionPotential && avatar2.MapPosition == avatar.MapPositionPotential ) { CorrectSpecificMonsterPotentialMovement( avatar ); }
                            }

                            // Snakes are stationary, so they do not have to be checked against each other. This saves cycles
                            // Snakes are the same as "walls" as far as illegal potential moves are concerned
                            if ( avatar2.Type == RoguePuzzleAvatarType.Snake && avatar.MapPositionPotential == avatar2.MapPosition )
                            {
                                CorrectSpecificMonsterPotentialMovement( avatar );
                            }
                        }
                    }
                }
            }
        }
    }
}
