/*
 * Loads a native library from a path and exposes some of its exports as typed .NET calls. Init has
 * to run first. Each private getter looks up its export with GetProcAddress and wraps it with
 * Marshal.GetDelegateForFunctionPointer. Each Supports method asks that getter whether the export
 * exists. Each public wrapper either calls the export or throws an ApplicationException that names
 * Library. Dispose frees the library and clears the cached delegates, and the finalizer calls
 * Dispose.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Vector.DaVinci.Interface
{
    /// <summary>
    /// Wraps a native library loaded by Init. Each export is looked up on first use and cached. The
    /// Supports methods test whether an export exists without calling it.
    /// </summary>
    internal class DVDevApp : IDisposable
    {
        /// <summary>
        /// The first four delegates use Cdecl, while ProjectMerge and SetWait use Winapi (stdcall
        /// on 32-bit Windows). Each convention must match how the export was built, or the stack is
        /// unbalanced on x86. String parameters use the attribute's default ANSI marshalling, so
        /// the native side receives char pointers.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int NewWorkspaceDelegate(string dpaFile);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int NewWorkspaceModeDelegate(string dpaFile, string arMode);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int UpdateProjectDelegate(string dpaFile);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int SaveWorkspaceAsDelegate(string dpaFile, string newWorkspaceFile, string oldWorkspaceFile, string format);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void ProjectMergeDelegate(string self, string other);

        /// <summary>
        /// A bool parameter is marshalled by default as a four-byte Win32 BOOL, so the native
        /// SetWait has to take an int-sized flag.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void SetWaitDelegate(bool wait);

        /// <summary>
        /// These strings are passed to GetProcAddress, which matches export names exactly and is
        /// case-sensitive.
        /// </summary>
        private const string Method_OpenWorkspace = "OpenWorkspace";
        private const string Method_NewWorkspace = "NewWorkspace";
        private const string Method_NewWorkspaceMode = "NewWorkspaceMode";
        private const string Method_UpdateECUProject = "UpdateECUProject";
        private const string Method_SaveWorkspaceAs = "SaveWorkspaceAs";
        private const string Method_SetWait = "SetWait";
        private const string Method_ProjectMerge = "ProjectMerge";

        /// <summary>
        /// Stays zero until Init succeeds and is zero again after Dispose. While it is zero, every
        /// lookup yields zero, every Supports method returns false and every call throws.
        /// </summary>
        private IntPtr _instance = IntPtr.Zero;
        /// <summary>
        /// Lets Dispose run its body once, whether it is called by a user or by the finalizer.
        /// </summary>
        private bool _disposed = false;
        /// <summary>
        /// Each cache stays null until its getter finds the export. A missing export leaves it
        /// null, so the lookup is repeated on every later access.
        /// </summary>
        private NewWorkspaceDelegate _newWorkspaceDelegate = null;
        private NewWorkspaceModeDelegate _newWorkspaceModeDelegate = null;
        private UpdateProjectDelegate _updateProjectDelegate = null;
        private SaveWorkspaceAsDelegate _saveWorkspaceAsDelegate = null;
        private ProjectMergeDelegate _projectMergeDelegate = null;
        private SetWaitDelegate _setWaitDelegate = null;

        /// <summary>
        /// If the object was already disposed explicitly, this call does nothing because _disposed
        /// is already true.
        /// </summary>
        ~DVDevApp()
        {
            Dispose();
        }

        public string Library { get; private set; }

        /// <summary>
        /// Library is set before loading, so later error messages name the library even when
        /// loading fails. Path.GetFullPath resolves a relative path against the current directory
        /// and throws on a null or empty path. LOAD_WITH_ALTERED_SEARCH_PATH makes Windows search
        /// the library's own folder for the libraries it depends on.
        /// </summary>
        public void Init(string library)
        {
            Library = library;
            _instance = NativeMethods.LoadLibraryEx(Path.GetFullPath(library), IntPtr.Zero,
                NativeMethods.LoadLibraryFlags.LOAD_WITH_ALTERED_SEARCH_PATH);

            // LoadLibraryEx returns zero on failure, and that is turned into an
            // ApplicationException.
            if (_instance == IntPtr.Zero)
            {
                throw new ApplicationException(string.Format("Could not load library '{0}'.", library));
            }
        }

        #region New workspace

        /// <summary>
        /// On the first access after Init, the export is resolved and cached, and later accesses
        /// return the cached delegate. If the export is absent, or Init has not run, the result is
        /// null.
        /// </summary>
        NewWorkspaceDelegate NewWorkspaceIntern
        {
            get
            {
                if (_newWorkspaceDelegate == null)
                {
                    IntPtr p = GetProcAddress(_instance, Method_NewWorkspace);
                    if (p != IntPtr.Zero)
                    {
                        _newWorkspaceDelegate = (NewWorkspaceDelegate)Marshal.GetDelegateForFunctionPointer(
                            p, typeof(NewWorkspaceDelegate));
                    }
                }

                return _newWorkspaceDelegate;
            }
        }

        /// <summary>
        /// Calling this also caches the delegate, so a following NewWorkspace call does not repeat
        /// the lookup.
        /// </summary>
        public bool SupportsNewWorkspace()
        {
            return NewWorkspaceIntern != null;
        }

        /// <summary>
        /// Returns the export's int result unchanged. What the value means is up to the native
        /// library.
        /// </summary>
        public int NewWorkspace(string dpaFile)
        {
            if (NewWorkspaceIntern != null)
            {
                return NewWorkspaceIntern(dpaFile);
            }

            throw new ApplicationException(string.Format("New workspace is not supported by the loaded library '{0}'.", Library));
        }
        #endregion

        #region New workspace mode
        NewWorkspaceModeDelegate NewWorkspaceModeIntern
        {
            get
            {
                if (_newWorkspaceModeDelegate == null)
                {
                    IntPtr p = GetProcAddress(_instance, Method_NewWorkspaceMode);
                    if (p != IntPtr.Zero)
                    {
                        _newWorkspaceModeDelegate = (NewWorkspaceModeDelegate)Marshal.GetDelegateForFunctionPointer(
                            p, typeof(NewWorkspaceModeDelegate));
                    }
                }

                return _newWorkspaceModeDelegate;
            }
        }

        public bool SupportsNewWorkspaceMode()
        {
            return NewWorkspaceModeIntern != null;
        }

        public int NewWorkspaceMode(string dpaFile, string arMode)
        {
            if (NewWorkspaceModeIntern != null)
            {
                return NewWorkspaceModeIntern(dpaFile, arMode);
            }

            throw new ApplicationException(string.Format("New workspace mode is not supported by the loaded library '{0}'.", Library));
        }
        #endregion

        #region Update project
        UpdateProjectDelegate UpdateProjectIntern
        {
            get
            {
                if (_updateProjectDelegate == null)
                {
                    // The export looked up is UpdateECUProject, which is not the name of this
                    // property.
                    IntPtr p = GetProcAddress(_instance, Method_UpdateECUProject);
                    if (p != IntPtr.Zero)
                    {
                        _updateProjectDelegate = (UpdateProjectDelegate)Marshal.GetDelegateForFunctionPointer(
                            p, typeof(UpdateProjectDelegate));
                    }
                }

                return _updateProjectDelegate;
            }
        }

        public bool SupportsUpdateECUProject()
        {
            return UpdateProjectIntern != null;
        }

        public int UpdateECUProject(string dpaFile)
        {
            if (UpdateProjectIntern != null)
            {
                return UpdateProjectIntern(dpaFile);
            }

            throw new ApplicationException(string.Format("Update ECU project is not supported by the loaded library '{0}'.", Library));
        }
        #endregion

        #region SaveWorkspaceAs
        SaveWorkspaceAsDelegate SaveWorkspaceAsIntern
        {
            get
            {
                if (_saveWorkspaceAsDelegate == null)
                {
                    IntPtr p = GetProcAddress(_instance, Method_SaveWorkspaceAs);
                    if (p != IntPtr.Zero)
                    {
                        _saveWorkspaceAsDelegate = (SaveWorkspaceAsDelegate)Marshal.GetDelegateForFunctionPointer(
                            p, typeof(SaveWorkspaceAsDelegate));
                    }
                }

                return _saveWorkspaceAsDelegate;
            }
        }

        public bool SupportsSaveWorkspaceAs()
        {
            return SaveWorkspaceAsIntern != null;
        }

        /// <summary>
        /// The four strings are passed by position, so their order must match the native signature.
        /// </summary>
        public int SaveWorkspaceAs(string dpaFile, string newWorkspaceFile, string oldWorkspaceFile, string format)
        {
            if (SaveWorkspaceAsIntern != null)
            {
                return SaveWorkspaceAsIntern(dpaFile, newWorkspaceFile, oldWorkspaceFile, format);
            }

            throw new ApplicationException(string.Format("Save workspace as is not supported by the loaded library '{0}'.", Library));
        }
        #endregion

        #region ProjectMerge
        ProjectMergeDelegate ProjectMergeIntern
        {
            get
            {
                if (_projectMergeDelegate == null)
                {
                    IntPtr p = GetProcAddress(_instance, Method_ProjectMerge);
                    if (p != IntPtr.Zero)
                    {
                        _projectMergeDelegate = (ProjectMergeDelegate)Marshal.GetDelegateForFunctionPointer(
                            p, typeof(ProjectMergeDelegate));
                    }
                }

                return _projectMergeDelegate;
            }
        }

        /// <summary>
        /// The export returns nothing, so no status comes back to the caller.
        /// </summary>
        public void ProjectMerge(string self, string other)
        {
            if (ProjectMergeIntern != null)
            {
                ProjectMergeIntern(self, other);
            }
            else
            {
                throw new ApplicationException(string.Format("Project merge is not supported by the loaded library '{0}'.", Library));
            }
        }

        public bool SupportsProjectMerge()
        {
            return ProjectMergeIntern != null;
        }
        #endregion

        #region Wait
        SetWaitDelegate SetWaitIntern
        {
            get
            {
                if (_setWaitDelegate == null)
                {
                    IntPtr p = GetProcAddress(_instance, Method_SetWait);
                    if (p != IntPtr.Zero)
                    {
                        _setWaitDelegate = (SetWaitDelegate)Marshal.GetDelegateForFunctionPointer(
                            p, typeof(SetWaitDelegate));
                    }
                }

                return _setWaitDelegate;
            }
        }

        public bool SupportsWait()
        {
            return SetWaitIntern != null;
        }

        /// <summary>
        /// Write-only: there is no getter, so the current wait setting cannot be read back.
        /// </summary>
        public bool Wait
        {
            set
            {
                if (SetWaitIntern != null)
                {
                    SetWaitIntern(value);
                    return;
                }

                throw new ApplicationException(string.Format("Wait is not supported by the loaded library '{0}'.", Library));
            }
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Guards against a zero handle, so lookups before Init or after Dispose return zero without
        /// calling into Windows.
        /// </summary>
        private IntPtr GetProcAddress(IntPtr instance, string procedure)
        {
            if (instance != IntPtr.Zero)
            {
                return NativeMethods.GetProcAddress(instance, procedure);
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// After this runs, _instance is zero, so every wrapper throws the "not supported"
        /// ApplicationException rather than an ObjectDisposedException.
        /// </summary>
        public void Dispose()
        {
            if (!this._disposed)
            {
                this._disposed = true;

                // FreeLibrary is skipped when Init never succeeded.
                if (_instance != IntPtr.Zero)
                {
                    NativeMethods.FreeLibrary(_instance);
                }

                _instance = IntPtr.Zero;
                // The cached exports point into the freed library, so later calls throw instead.
                _newWorkspaceDelegate = null;
                _newWorkspaceModeDelegate = null;
                _updateProjectDelegate = null;
                _saveWorkspaceAsDelegate = null;
                _projectMergeDelegate = null;
                _setWaitDelegate = null;
            }
        }
        #endregion
    }
}
