/*
 * Gives subclasses one cleanup hook, DisposeCore, that runs at most once and only through an
 * explicit Dispose call, never from the finalizer.
 */
namespace POSRestWebPlateform.Data.Infrastructure
{
    public class Disposable : System.IDisposable
    {
        private bool isDisposed;

        ~Disposable()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The isDisposed flag stops a repeat Dispose call from running the cleanup again.
            if (!isDisposed && disposing)
            {
                DisposeCore();
            }

            isDisposed = true;
        }

        // Override this to dispose custom objects
        protected virtual void DisposeCore()
        {
        }
    }
}
