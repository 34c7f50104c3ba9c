/*
 * Persists single values by key, each in its own file named key plus .dat under the persistent
 * data path, written with BinaryFormatter. The formatter's binder accepts only int, int[], float,
 * float[], long, bool and DateTime, so any other type in a file makes deserialization throw.
 * Vector3 is stored as a three-float array. Loading a missing key returns a default value instead
 * of failing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;

public class SaveLoad : MonoBehaviour
{
    string persistentPath;

    /// <summary>
    /// One formatter instance, with the restricting binder, is shared by every save and load call.
    /// </summary>
    BinaryFormatter bf = new BinaryFormatter { Binder = new SaveDataBinder() };

    sealed class SaveDataBinder : SerializationBinder
    {
        static readonly HashSet<string> allowedTypes = new HashSet<string>
        {
            typeof(int).FullName, typeof(int[]).FullName, typeof(float).FullName, typeof(float[]).FullName,
            typeof(long).FullName, typeof(bool).FullName, typeof(DateTime).FullName
        };

        /// <summary>
        /// Binding uses the full type name alone and ignores the assembly name. A name outside the
        /// set throws, so the Load call that hit it fails with an exception.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName != null && allowedTypes.Contains(typeName))
            {
                return Type.GetType(typeName);
            }

            throw new SerializationException("Unexpected type in save data: " + typeName);
        }
    }

    void EnsurePersistentPathSet()
    {
        if (string.IsNullOrEmpty(persistentPath))
        {
            // The path is resolved on the first DataPath call and cached for all later keys.
            persistentPath = Application.persistentDataPath;
        }
    }

    public bool KeyExists(string key)
    {
        if (File.Exists(DataPath(key)))
        {
            return true;
        }

        return false;
    }

    public void DeleteKey(string key)
    {
        if (File.Exists(DataPath(key)))
        {
            File.Delete(DataPath(key));
        }
    }

    public void SaveInt(string key, int data)
    {
        FileStream file;
        try
        {
            // If the file can't be created, the error is only logged and nothing is written.
            file = File.Create(DataPath(key));
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
            return;
        }

        using (file) bf.Serialize(file, data);
        file.Close();
    }

    public int LoadInt(string key)
    {
        // A missing key yields 0 with no warning, unlike the float, long, bool, DateTime and
        // Vector3 loads, which log LOAD FAILED.
        if (File.Exists(DataPath(key)))
        {
            using FileStream file = File.Open(DataPath(key), FileMode.Open);
            int result = (int)bf.Deserialize(file);
            file.Close();
            return result;
        }

        return 0;
    }

    public void SaveIntArray(string key, int[] data)
    {
        FileStream file;
        try
        {
            file = File.Create(DataPath(key));
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
            return;
        }

        using (file) bf.Serialize(file, data);
        file.Close();
    }

    public int[] LoadIntArray(string key)
    {
        if (File.Exists(DataPath(key)))
        {
            using FileStream file = File.Open(DataPath(key), FileMode.Open);
            int[] result = (int[])bf.Deserialize(file);
            file.Close();
            return result;
        }

        // A missing array key returns null, so callers must check for null.
        return null;
    }

    public void SaveFloat(string key, float data)
    {
        using FileStream file = File.Create(DataPath(key));
        bf.Serialize(file, data);
        file.Close();
    }

    public float LoadFloat(string key)
    {
        if (File.Exists(DataPath(key)))
        {
            using FileStream file = File.Open(DataPath(key), FileMode.Open);
            float result = (float)bf.Deserialize(file);
            file.Close();
            return result;
        }

        Debug.LogWarning("LOAD FAILED");
        return 0;
    }

    public void SaveLong(string key, long data)
    {
        using FileStream file = File.Create(DataPath(key));
        bf.Serialize(file, data);
        file.Close();
    }

    public long LoadLong(string key)
    {
        if (File.Exists(DataPath(key)))
        {
            using FileStream file = File.Open(DataPath(key), FileMode.Open);
            long result = (long)bf.Deserialize(file);
            file.Close();
            return result;
        }

        Debug.LogWarning("LOAD FAILED");
        return 0;
    }

    public void SaveBool(string key, bool data)
    {
        using FileStream file = File.Create(DataPath(key));
        bf.Serialize(file, data);
        file.Close();
    }

    public bool LoadBool(string key)
    {
        if (File.Exists(DataPath(key)))
        {
            using FileStream file = File.Open(DataPath(key), FileMode.Open);
            bool result = (bool)bf.Deserialize(file);
            file.Close();
            return result;
        }

        Debug.LogWarning("LOAD FAILED");
        return false;
    }


    public void SaveDateTime(string key, DateTime data)
    {
        using FileStream file = File.Create(DataPath(key));
        bf.Serialize(file, data);
        file.Close();
    }

    public DateTime LoadDateTime(string key)
    {
        if (File.Exists(DataPath(key)))
        {
            using FileStream file = File.Open(DataPath(key), FileMode.Open);
            DateTime result = (DateTime)bf.Deserialize(file);
            file.Close();
            return result;
        }

        Debug.LogWarning("LOAD FAILED");
        // A missing DateTime key returns the current time, so a caller comparing it with the
        // current time, as a cooldown check would, sees it as not in the future.
        return DateTime.Now;
    }

    public void SaveVector3(string key, Vector3 data)
    {
        // Components are written in x, y, z order, which LoadVector3 reads back by index.
        float[] dataAry = new float[3];
        dataAry[0] = data.x;
        dataAry[1] = data.y;
        dataAry[2] = data.z;

        using FileStream file = File.Create(DataPath(key));
        bf.Serialize(file, dataAry);
        file.Close();
    }

    public Vector3 LoadVector3(string key)
    {
        if (File.Exists(DataPath(key)))
        {
            using FileStream file = File.Open(DataPath(key), FileMode.Open);
            float[] result = (float[])bf.Deserialize(file);
            file.Close();
            // Expects at least three elements; a shorter array throws IndexOutOfRangeException.
            return new Vector3(result[0], result[1], result[2]);
        }

        Debug.LogWarning("LOAD FAILED");
        return Vector3.zero;
    }

    string DataPath(string key)
    {
        EnsurePersistentPathSet();
        // Example: the key scores gives <persistentDataPath>/scores.dat. The key is inserted
        // as-is, so each distinct key is a separate file.
        return persistentPath + "/" + key + ".dat";
    }
}
