using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base observer; the default onNotify ignores every event.
/// </summary>
public class Observer {
				
				/// <summary>
				/// The table is ignored here; each subclass keeps its own reference.
				/// </summary>
				protected Observer(Dictionary<string,string> list){}

				// Registrar el evento que provoca la notificacion:
				public virtual void onNotify(string evento){}

}
