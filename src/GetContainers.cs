/*
 * Caches every scene object tagged "Container" by name, so later lookups avoid searching the
 * scene. SetContainerHashTable must run first; until then, lookups return null and
 * GetAllContainers returns null.
 */
using System;
using System.Collections;
using UnityEngine;

public class GetContainers {

    private static Hashtable _containerHash = new Hashtable();

    private static String [] _allContainers; 
    public static void  SetContainerHashTable() {
         GameObject[] containers = GameObject.FindGameObjectsWithTag("Container");  
         _allContainers = new string[containers.Length];
         int i = 0;
         foreach (GameObject container in containers) { 
            // Objects sharing a name overwrite earlier hash entries, while the name array keeps
            // every duplicate.
            _containerHash[container.name] = container;
            _allContainers[i] = container.name;
            i++;
         }
    }
  
    public static GameObject GetSingleContainer (string name) {
        return (GameObject)_containerHash[name];
    }

    public static GameObject[] GetMultipleContainers(string[] names) {
      GameObject[] containers = new GameObject[names.Length];
      for (int i=0; i<names.Length; i++) {
          // Unknown names leave null at that index instead of throwing.
          containers [i] = (GameObject)_containerHash[names[i]];
      }
      return containers;
    }  
  
    public static string[] GetAllContainers () {
      return _allContainers;
    }

}  
