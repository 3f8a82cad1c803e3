/*
 * Recycles objects of type T through three caller-supplied delegates: creator makes new objects,
 * resetter clears a returned object before it is pooled again, and destroyer disposes of an object
 * for good. Get hands out a Lease that wraps one object. Disposing the Lease sends the object back
 * through Return, which either resets and pools it or destroys it, depending on capacity. The pool
 * and each Lease capture SynchronizationContext.Current when constructed and fail without one,
 * because their finalizers post cleanup to that context instead of running it on the finalizer
 * thread. ResetLeaseMaxCount and FreeWithLeaseMaxCount together trim idle objects down to recent
 * peak demand.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CyveZo.Common
{
    public sealed class ObjectPool<T> : IDisposable
    {
        /// <summary>
        /// Holds one object taken from the pool until the lease is disposed, moved out or
        /// destroyed. After any of these, Body throws and Dispose does nothing.
        /// </summary>
        public sealed class Lease : IDisposable
        {
            private readonly SynchronizationContext synchronizationContext;
            
            public ObjectPool<T> Parent { get; }
            
            private T body;
            public T Body
            {
                get
                {
                    DisposeCheck(); 
                    return body; 
                }
            }

            /// <summary>
            /// Starts as true and becomes false only after every constructor check has passed, so
            /// the finalizer skips a Lease whose constructor threw.
            /// </summary>
            private bool isDisposed = true;

            public Lease(ObjectPool<T> parent, T body)
            {
                if (parent is null) 
                {
                    throw new ArgumentNullException(nameof(parent));
                }

                if (body is null)
                {
                    throw new ArgumentNullException(nameof(body));
                }

                synchronizationContext = SynchronizationContext.Current;
                if (synchronizationContext is null)
                {
                    throw new InvalidOperationException("SynchronizationContext.Current is null");
                }

                isDisposed = false;
                
                Parent = parent;
                this.body = body;
            }
            
            
            /// <summary>
            /// Used by the pool's own disposal for leases still outstanding. Exceptions from
            /// destroyer are logged rather than rethrown, so the remaining objects still get
            /// destroyed. The lease ends up disposed without going through Return.
            /// </summary>
            public void DestroyBody()
            {
                try
                {
                    Parent.destroyer(Body);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                
                isDisposed = true;
                body = default(T);
            }

            /// <summary>
            /// Detaches the object from the pool: the pool forgets the lease, the lease is marked
            /// disposed, and the returned object belongs to the caller, because the pool will
            /// neither reset nor destroy it.
            /// </summary>
            public T MoveOut()
            {
                var temp = body;
                Parent.MoveOut(this);
                isDisposed = true;
                body = default(T);
                return temp;
            }

            private void DisposeCheck()
            {
                if (isDisposed)
                {
                    throw new InvalidOperationException($"{GetType()} is already disposed");
                }
            }

            public void Dispose()
            {
                if (isDisposed)
                {
                    return;
                }

                isDisposed = true;
                DoDispose(this);
            }

            /// <summary>
            /// Reaching this point means the lease was never disposed. The return is posted to the
            /// captured context, so Return, resetter and destroyer run there rather than on the
            /// finalizer thread.
            /// </summary>
            ~Lease()
            {
                if(isDisposed) return;
                
                isDisposed = true;
                synchronizationContext.Post(DoDispose, this);
            }

            /// <summary>
            /// Static and taking an object, so it matches SendOrPostCallback for the finalizer's
            /// Post; the direct Dispose path calls it too.
            /// </summary>
            private static void DoDispose(object state)
            {
                var lease = (Lease)state;
                lease.Parent.Return(lease, lease.body);
                lease.body = default(T);
            }
        }
        
        private readonly SynchronizationContext synchronizationContext;
        
        private readonly Func<T> creator;
        private readonly Action<T> resetter;
        private readonly Action<T> destroyer;
        /// <summary>
        /// Null means unlimited. Otherwise, Return compares it against the pooled objects plus the
        /// outstanding leases.
        /// </summary>
        private readonly int? capacity;

        /// <summary>
        /// High-water mark of leases held at the same time since the last ResetLeaseMaxCount; Get
        /// raises it.
        /// </summary>
        private int leaseMaxCount = 0;
        private bool isDisposed = true;
        
        private readonly List<T> pooledObjects = new List<T>();
        private readonly HashSet<Lease> leases = new HashSet<Lease>();
        
        public ObjectPool(
            Func<T> creator, 
            Action<T> resetter, 
            Action<T> destroyer, 
            int? capacity = null)
        {
            if (creator is null)
            {
                throw new ArgumentNullException(nameof(creator));
            }
            this.creator = creator;
            
            if (resetter is null)
            {
                throw new ArgumentNullException(nameof(resetter));
            }
            this.resetter = resetter;
            
            if (destroyer is null)
            {
                throw new ArgumentNullException(nameof(destroyer));
            }
            this.destroyer = destroyer;

            synchronizationContext = SynchronizationContext.Current;
            if (synchronizationContext is null)
            {
                throw new InvalidOperationException("synchronizationContext.Current is null");
            }

            this.capacity = capacity;
            isDisposed = false;
        }

        /// <summary>
        /// PooledObject の有効数と、貸し出し出来ている数の最大値をリセットする
        /// 定期クリーンナップのタイミングで呼ぶとよい
        /// </summary>
        public void ResetLeaseMaxCount()
        {
            DisposeCheck();
            
            // Setting the mark to the current lease count starts a new measuring window.
            leaseMaxCount = leases.Count;
        }

        /// <summary>
        /// PooledObject の有効数と、貸し出し出来ている数の最大値から、PooledObject の有効数を引いた分、
        /// PooledObject を開放する。
        /// 定期クリーンナップのタイミングで、 ResetLeaseMaxCount と対になるように呼ぶとよい
        /// </summary>
        public void FreeWithLeaseMaxCount()
        {
            DisposeCheck();
            // necessary is the number of idle objects needed to cover the peak again. For example,
            // a peak of 5 with 2 leased and 7 pooled gives necessary 3 and freeable 4. The last
            // four pooled objects (indexes 3 to 6) are then destroyed and three stay. A zero or
            // negative freeable destroys nothing.
            var necessary = leaseMaxCount - leases.Count;
            var freeable = pooledObjects.Count - necessary;
            if (freeable >= 1)
            {
                for (int i = pooledObjects.Count - freeable; i < pooledObjects.Count; i++)
                {
                    destroyer(pooledObjects[i]);
                }
                pooledObjects.RemoveRange(pooledObjects.Count - freeable, freeable);
            }
        }

        public Lease Get()
        {
            DisposeCheck();
            
            T body;
            // Takes from the end of the list, so the most recently returned object is reused
            // first. An empty pool calls creator instead.
            if (pooledObjects.Count != 0)
            {
                body = pooledObjects[pooledObjects.Count - 1];
                pooledObjects.RemoveAt(pooledObjects.Count - 1);
            }
            else
            {
                body = creator();
            }
            var result = new Lease(this, body);
            leases.Add(result);
            leaseMaxCount = Math.Max(leaseMaxCount, leases.Count);
            return result;
        }

        private void Return(Lease lease, T body)
        {
            // The lease being returned is still in leases while this check runs. For example,
            // capacity 4 with 1 pooled and 3 leased gives 4 <= 4, so the object is destroyed
            // instead of pooled. Once the pool is disposed, every returned object is destroyed.
            if (isDisposed || capacity.HasValue && capacity.Value <= pooledObjects.Count + leases.Count)
            {
                leases.Remove(lease);
                destroyer(body);
            }
            else
            {
                leases.Remove(lease);
                resetter(body);
                pooledObjects.Add(body);
            }
        }
		
        private void MoveOut(Lease lease)
        {
            // Once the pool is disposed, the lease set is left untouched here.
            if (isDisposed)
            {
                return;
            }
            leases.Remove(lease);
        }
        
        private void DisposeCheck()
        {
            if (isDisposed)
            {
                throw new InvalidOperationException($"{GetType()} is already disposed");
            }
        }

        public void Dispose()
        {
            if (isDisposed)
            {
                return;
            }
            
            isDisposed = true;
            // Runs synchronously on this path; the finalizer posts the same work to the captured
            // context instead.
            DoDispose(new DisposeData(destroyer, pooledObjects, leases));
        }

        ~ObjectPool()
        {
            if(isDisposed) return;
            
            isDisposed = true;
            synchronizationContext.Post(DoDispose, new DisposeData(destroyer, pooledObjects, leases));
        }

        /// <summary>
        /// Destroys idle objects first, then the objects of leases still outstanding through
        /// DestroyBody. That marks each of those leases disposed, so a later Dispose on them does
        /// nothing.
        /// </summary>
        private static void DoDispose(object state)
        {
            var data = (DisposeData) state;
            
            foreach (var pooledObject in data.pooledObjects)
            {
                data.destroyer(pooledObject);
            }
            data.pooledObjects.Clear();
            
            foreach (var lease in data.leases)
            {
                lease.DestroyBody();
            }
            ((ICollection<Lease>)data.leases).Clear();
        }

        /// <summary>
        /// Carries destroyer and both collections into the static DoDispose, which receives only an
        /// object state.
        /// </summary>
        private sealed class DisposeData
        {
            public readonly Action<T> destroyer;
            public readonly List<T> pooledObjects;
            public readonly HashSet<Lease> leases;

            public DisposeData(Action<T> destroyer, List<T> pooledObjects, HashSet<Lease> leases)
            {
                if (destroyer is null) throw new ArgumentNullException(nameof(destroyer));
                if (pooledObjects is null) throw new ArgumentNullException(nameof(pooledObjects));
                if (leases is null) throw new ArgumentNullException(nameof(leases));
                
                this.destroyer = destroyer;
                this.pooledObjects = pooledObjects;
                this.leases = leases;
            }
        }
    }
}
