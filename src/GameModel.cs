/*
 * Produces the shuffled letter layout: it draws half as many distinct letters as there are cells
 * from AvailableCards, doubles them and shuffles the pairs into Board, indexed by column then row.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameModel
{
    public string[,] Board;
    public List<string> AvailableCards = new List<string>();

    private List<string> GetUniqueRandomCards(int numberOfUniqueCards)
    {
        if (numberOfUniqueCards >= AvailableCards.Count)
        {
            MonoBehaviour.print ("GetUniqueRandomLetters cannot return more than the number of available letters");
            return null;
        }

        return HelperFunctions.RandomSelection(AvailableCards, numberOfUniqueCards);
    }

    public void GenerateNewGame(int width, int height)
    {
        if ((width * height) % 2 != 0)
        {
            throw new System.ArgumentException("Board must have an even number of tiles");
        }

        Board = new string[width, height];

        // For 4 by 4 this draws 8 distinct letters, giving 16 cards.
        var unscrambledCards = GetUniqueRandomCards(width*height/2).ToArray();
        var scrambledCards = new List<string>(unscrambledCards);
        scrambledCards.AddRange(unscrambledCards);
        scrambledCards = scrambledCards.Scrambled();

        for (var x = 0; x < width; x++)
        {
            for( var y =0; y < height; y++)
            {
                // y*width+x visits each shuffled index from 0 to width*height-1 exactly once.
                Board[x, y] = scrambledCards[y*width + x];
            }
        }
    }

}
