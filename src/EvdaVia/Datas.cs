/*
 * Holds one float saved under the "data" PlayerPrefs key, loaded at Start (0 if never saved) and
 * written only when DataSaving is called.
 */
using UnityEngine;

namespace EvdaVia
{
    public class Datas : MonoBehaviour
    {

        public float Save;
        private void Start()
        {
            LoadGame();
        }

        // Update is called once per frame
        void Update()
        {
            
        }
       
        public void DataSaving()
        {
            PlayerPrefs.SetFloat("data",Save);
        }
        public void LoadGame()
        {
            Save=PlayerPrefs.GetFloat("data");
        }
    }

}
