/*
 * Drives a native raw-file reader through P/Invoke and keeps the compound names it reports. The
 * constructor creates one native instance, and every call after that passes its pointer. LoadFile
 * opens a file, has LoadCompounds copy each function's compound name into a dictionary keyed by
 * function number, then closes the file. The dictionary outlives the open file, so GetCompounds
 * and Show read from it afterwards. Dispose frees the native instance; after that, calls pass
 * IntPtr.Zero.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


using Logger;

namespace UtilityClassLibrary {
    public class RawFileAccessor
    {

        /// <summary>
        /// Library name shared by every DllImport below; the entry points are the library's
        /// exported member names.
        /// </summary>
        public const string DLL_NAME = "ExportedAcquisitions.dll";
        // The CreateInstance and DestroyInstance do NOT use a "__thiscall *this"
        [DllImport(DLL_NAME, EntryPoint = "?CreateInstance@CExportedRawFile@@SAPAV1@XZ")]
        public static extern IntPtr CreateInstance();

        [DllImport(DLL_NAME, EntryPoint = "?DestroyInstance@CExportedRawFile@@SAXPAV1@@Z")]
        public static extern void DestroyInstance(IntPtr ptr);

        /// <summary>
        /// Member functions declare ThisCall, so the IntPtr passed first becomes the native
        /// object's this pointer.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "?FunctionCount@CExportedRawFile@@QBEIXZ", CallingConvention = CallingConvention.ThisCall)]
        public static extern UInt32 FunctionCount(IntPtr ptr);

        /// <summary>
        /// The path is marshalled as a null-terminated ANSI string; LoadFile treats a return of 0
        /// as success.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "?OpenRawFile@CExportedRawFile@@QAEHPAD@Z", CallingConvention = CallingConvention.ThisCall)]
        public static extern int OpenRawFile(IntPtr ptr, 
            [MarshalAs(UnmanagedType.LPStr)] string szFileSpec);

        [DllImport(DLL_NAME, EntryPoint = "?AnalogCount@CExportedRawFile@@QBEIXZ", CallingConvention = CallingConvention.ThisCall)]
        public static extern UInt32 AnalogCount(IntPtr ptr);

        [DllImport(DLL_NAME, EntryPoint = "?CloseRawFile@CExportedRawFile@@QAEXXZ", CallingConvention = CallingConvention.ThisCall)]
        public static extern void CloseRawFile(IntPtr ptr);

        /// <summary>
        /// Returns a pointer to a native character string that this class never frees;
        /// GetCompoundAt copies it into a managed string.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "?GetCompoundAt@CExportedRawFile@@QBEPBDI@Z", CallingConvention = CallingConvention.ThisCall)]
        public static extern IntPtr GetSzCompoundAt(IntPtr ptr, UInt32 functionNumber);

        /// <summary>
        /// Maps 1-based function number to compound name, or to null when the native name was
        /// empty. LoadCompounds refills it on each successful open.
        /// </summary>
        private FUNCTION_TO_COMPOUND functionNumberToCompoundDic =
            new FUNCTION_TO_COMPOUND();
        public FUNCTION_TO_COMPOUND FunctionNumberToCompoundDic {
            get { return functionNumberToCompoundDic; }
        }

        /// <summary>
        /// Native object pointer, set by the constructor and reset to zero by Dispose.
        /// </summary>
        private IntPtr rawDllInstance = IntPtr.Zero;

        /// <summary>
        /// Adds no members; it only gives the dictionary type a name.
        /// </summary>
        public class FUNCTION_TO_COMPOUND : Dictionary<UInt32, string>
        {
            public FUNCTION_TO_COMPOUND()
                : base()
            { }
        };

        public RawFileAccessor() {
            rawDllInstance = CreateInstance();
        }

        public virtual void Dispose() {
            DestroyInstance(rawDllInstance);
            rawDllInstance = IntPtr.Zero;
        }

        /// <summary>
        /// Returns false for a null path, a nonzero open status or a caught exception. Returns true
        /// only when the file opened and LoadCompounds succeeded.
        /// </summary>
        public bool LoadFile( string rawPathName) {
            if (rawPathName == null) { return false; }

            bool ret = false;
            try {
                int openRawStatus = OpenRawFile(rawDllInstance, rawPathName);
                // LoadCompounds catches its own exceptions, so CloseRawFile still runs after a
                // failed load. A failed open leaves the previous dictionary contents untouched.
                if (openRawStatus == 0) {
                    ret = LoadCompounds();
                    CloseRawFile(rawDllInstance);
                }
            }
            catch (Exception exc) {
                LOGGER.HandleException(exc);
            }
            return ret;
        }


        private bool LoadCompounds()
        {
            bool retVal = false;
            try {
                // Clearing first drops a previous file's names. An exception part way through the
                // loop leaves the entries added so far.
                functionNumberToCompoundDic.Clear();

                uint numFunctions = FunctionCount(rawDllInstance);

                // Native indexes start at 0 but keys are stored from 1. For example, 3 functions
                // give native indexes 0, 1, 2 and keys 1, 2, 3.
                for (uint i = 0; i < numFunctions; ++i) {
                    string compoundName = GetCompoundAt(rawDllInstance, i);
                    // Empty names are stored as null, so every function number still gets a key.
                    if (compoundName.Length > 0) {
                        functionNumberToCompoundDic.Add(i + 1, compoundName);

                    }
                    else {
                        functionNumberToCompoundDic.Add(i + 1, null);
                    }
                }
                retVal = true;
            }
            catch (Exception exc) {
                LOGGER.HandleException(exc);
            }
            return retVal;
        }

        /// <summary>
        /// Returns the non-null names, trimmed and optionally lowercased, in the dictionary's
        /// enumeration order; duplicate names are kept.
        /// </summary>
        public List<string> GetCompounds(bool lowercase)
        {
            List<string> compounds = new List<string>();
            foreach (KeyValuePair<UInt32, string> item in functionNumberToCompoundDic)
            {
                string compound = item.Value;
                if (compound != null)
                {
                    compound = compound.Trim();
                    compounds.Add(lowercase ? compound.ToLower() : compound);
                }
            }

            return compounds;
        }

        /// <summary>
        /// Passes every key and name, null names included, to QPDebug.WriteLine.
        /// </summary>
        public void Show() {
            foreach (KeyValuePair<UInt32, string> item in functionNumberToCompoundDic) {
                QPDebug.WriteLine("{0} {1}", item.Key, item.Value);
            }
        }


        /// <summary>
        /// Static, so the native pointer is passed in explicitly rather than taken from the
        /// instance.
        /// </summary>
        public static string GetCompoundAt(IntPtr pThis, UInt32 functionNumber) {

            IntPtr unmanagedPointer = GetSzCompoundAt(pThis, functionNumber);
            string compound = Marshal.PtrToStringAnsi(unmanagedPointer);
            return compound;

        }

    }
}
