/*
 * Turns kolajder on in ChartboostPrikazan and off in ChartboostSklonjen, ignoring the string
 * argument.
 */
using UnityEngine;

public class ChartboostSk : MonoBehaviour {

    public GameObject kolajder;

    void ChartboostSklonjen(string s)
        {
        kolajder.SetActive(false);
        }

    void ChartboostPrikazan(string s)
        {
        kolajder.SetActive(true);
        }
    }
