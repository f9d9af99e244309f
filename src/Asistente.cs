/*
 * Spawns one random problem at a time from TotalProblems, feeds chaos into the shared
 * GameController while it stays unsolved, and turns player clicks on it into points and fury.
 * Update alternates between a waiting phase with a random delay and an active phase, and
 * ClickProblem ends the active phase. It also shows the Fury object whenever the controller
 * reports fury.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Asistente : MonoBehaviour
{
    /// <summary>
    /// True from the moment a problem is chosen until ClickProblem clears it, and selects which
    /// branch Update runs.
    /// </summary>
    private bool ActiveProblem;
    private float ProblemCount;
    /// <summary>
    /// A value of 0 means no delay has been drawn yet for the current wait.
    /// </summary>
    private float GetProblem;
    private int WhatProblem;

    public List<GameObject> TotalProblems;
    public GameObject Fury;
    public GameObject Controller;

    public float FuryCont;
    // Start is called before the first frame update

    void Start()
    {
        GetProblem = 0;
        for (int i = 0; i < TotalProblems.Count; i++)
        {
            if (TotalProblems[i].activeSelf )
            {
                TotalProblems[i].SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (ActiveProblem == false)
        {
            ProblemCount += Time.deltaTime;
            if (GetProblem == 0)
            {
                // Waits between 0.3 and 15 seconds; a draw of 6 means the problem appears after
                // about 6 s of accumulated frame time.
                GetProblem = Random.Range(0.3f, 15.0f);
            }

            if (ProblemCount > GetProblem)
            {
                ActiveProblem = true;
                // The integer Range excludes its maximum, so the index is 0 to 5 and TotalProblems
                // needs at least six entries.
                WhatProblem = Random.Range(0, 6);
                ProblemCount = 0;
                GetProblem = 0;
            }
        }
        else
        {
            // Runs every frame while the problem is unsolved, re-activating it and adding half a
            // point of chaos per second, so a problem left for 20 s adds 10.
            switch (WhatProblem)
            {
                case 5:
                    TotalProblems[5].SetActive(true);
                    Controller.GetComponent<GameController>().ChaosCont += Time.deltaTime / 2;
                    break;
                case 4:
                    TotalProblems[4].SetActive(true);
                    Controller.GetComponent<GameController>().ChaosCont += Time.deltaTime / 2;
                    break;
                case 3:
                    TotalProblems[3].SetActive(true);
                    Controller.GetComponent<GameController>().ChaosCont += Time.deltaTime / 2;
                    break;
                case 2:
                    TotalProblems[2].SetActive(true);
                    Controller.GetComponent<GameController>().ChaosCont += Time.deltaTime / 2;
                    break;
                case 1:
                    TotalProblems[1].SetActive(true);
                    Controller.GetComponent<GameController>().ChaosCont += Time.deltaTime / 2;
                    break;
                case 0:
                    TotalProblems[0].SetActive(true);
                    Controller.GetComponent<GameController>().ChaosCont += Time.deltaTime / 2;
                    break;
                default:
                    break;
            }

            // The limit is redrawn each frame as an integer from 3 to 9 and is checked only while
            // a problem is active.
            if (FuryCont > Random.Range(3, 10))
            {
                Controller.GetComponent<GameController>().FuryCont += 1;
                FuryCont = 0;
            }
        }

        if (Controller.GetComponent<GameController>().FuryActive)
        {
            Fury.SetActive(true);
        }
        else
        {
            Fury.SetActive(false);
        }

    }

    public void ClickProblem()
    {
        if (ActiveProblem)
        {
            for (int i = 0; i < TotalProblems.Count; i++)
            {
                if (TotalProblems[i].activeSelf)
                {
                    // Each active problem cleared is worth 10 points.
                    TotalProblems[i].SetActive(false);
                    Controller.GetComponent<GameController>().TotalPoints += 10;
                }
            }
            ActiveProblem = false;
            // Solved problems build fury, which the check in Update passes on to the controller.
            FuryCont += 1;
        }
    }
}
