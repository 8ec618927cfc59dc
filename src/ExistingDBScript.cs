/*
 * Defines Person, a SQLite4Unity3d-mapped record with an auto-increment Id key, and a component
 * that echoes people or plain strings to an on-screen Text and the Unity log.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using SQLite4Unity3d;

public class ExistingDBScript : MonoBehaviour {
    public Text DebugText;
    void Start()
    {
    }
    void ToConsole(IEnumerable<Person> people)
    {
        foreach (var person in people)
        {
            ToConsole(person.ToString());
        }
    }

    void ToConsole(string msg)
    {
        // The newline goes before each message, so the Text starts with an empty line and every
        // message then sits on its own line.
        DebugText.text += System.Environment.NewLine + msg;
        Debug.Log(msg);
    }
}

public class Person
{
    public Person(){}

    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }
    public string Name { get; set; }
    public string Surname { get; set; }
    public int Age { get; set; }

    public override string ToString()
    {
        return string.Format("[Person: Id={0}, Name={1},  Surname={2}, Age={3}]", Id, Name, Surname, Age);
    }
}
