/*
 * Holds the GameManager passed to its constructor and exposes nothing else.
 */
using UnityEngine;

namespace Programs
{
    public class ResourceManager
    {
        private GameManager _gameManager;

        public ResourceManager(GameManager gameManager)
        {
            _gameManager = gameManager;
        }

    }
}
