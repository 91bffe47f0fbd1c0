/*
 * Holds three objectives and shows the current one's instruction on this object's GUIText,
 * advancing when a bark message arrives.
 */
using UnityEngine;
using System.Collections.Generic;

public class DogTodoList : MonoBehaviour {

    public List<Objective> TodoList;
    private int _iterator;

    public void Start()
    {
        TodoList = new List<Objective>();
        TodoList.Add(new Objective
        {
            Instruction = "1. Bark at the tree.",
            Done = false
        });
        TodoList.Add(new Objective
        {
            Instruction = "2. Bark at granpa",
            Done = false
        });
        TodoList.Add(new Objective
        {
            Instruction = "3. Play fetch with granpa for a while.",
            Done = false
        });

        guiText.text = TodoList[_iterator].Instruction;
    }

    /// <summary>
    /// The index only selects which entry's Done flag permits the advance. The advance itself
    /// always marks the current entry done and moves past it.
    /// </summary>
    public void Objective1(int objectiveNumber)
    {
        if(!TodoList[objectiveNumber].Done)
            NextObjective();
    }

    public void NextObjective()
    {
        TodoList[_iterator].Done = true;
        // The pre-increment shows the following instruction; for example, from 0 it marks entry 0
        // done and shows entry 1.
        guiText.text = TodoList[++_iterator].Instruction;
    }
}

public class Objective
{
    public string Instruction { get; set; }
    public bool Done { get; set; }
}
