/*
 * Keeps observers in a list and passes each notification to each of them in the order added; an
 * observer added twice hears each event twice.
 */
using UnityEngine;
using System.Collections.Generic;

public class Subject {

			List<Observer> _observers = new List<Observer>();

			public void addObserver(Observer observer)
			{
				_observers.Add(observer);
			}
			
			public void removeObserver(Observer observer)
			{
				_observers.Remove(observer);
			}
		
			public void onNotify(string evento)
			{
				for(int i = 0; i < _observers.Count; i++)
				{
							_observers [i].onNotify (evento);
				}
		}
}
