/*
 * Tracks nested progress operations as a queue of messages. Start appends a message and returns
 * its list node as a token, Update changes the ratio only for the oldest token, and Finish removes
 * a token and resets the ratio. Every change re-raises all bindable properties at once, so the
 * overlay, message, bar scale and percentage text stay in step. With the optional 150 ms initial
 * delay, an operation that ends within that time shows no dimmed background or message.
 */
using System.Collections.Generic;
using System.Threading;
using MilaBex.Studio.Util;
using MilaBex.UI;
using UnityEngine;

namespace MilaBex.Studio.Progress
{
    public sealed class ProgressProviderViewModel : ViewModelBase, IProgressProvider
    {
        public ProgressProviderViewModel(BindableResources resources) : base(resources) { }

        private double _currentRatio;
        /// <summary>
        /// True while the first operation waits out its delay; it turns the background transparent
        /// and blanks Message.
        /// </summary>
        private bool _initialDelay;
        private LinkedList<string> _messages = new LinkedList<string>();
        private Vector3 _progressScale = new Vector3(1.0f, 1.0f, 1.0f);

        /// <summary>
        /// IsLocking is checked first, so First is never read on an empty list.
        /// </summary>
        public bool IsCursorActive => IsLocking && _messages.First.Value != null;
        public Color BackgroundColor => new Color(0.0f, 0.0f, 0.0f, _initialDelay ? 0.0f : 0.5f);
        public Vector3 ProgressScale
        {
            get
            {
                // Only x follows the ratio, so the bar stretches horizontally while y and z stay
                // at 1; the same cached vector is returned each time.
                _progressScale.x = (float)_currentRatio;
                return _progressScale;
            }
        }

        /// <summary>
        /// For example, a ratio of 0.4567 gives "45.67%".
        /// </summary>
        public string Ratio => (_currentRatio * 100).ToString("F2") + "%";

        public string Message => IsCursorActive && !_initialDelay ? _messages.First.Value : "";

        public object Start(string progressScreenMessage, bool enableInitialDelay = false)
        {
            RunInBackgroundUtil.Enable();
            // The ratio is reset only when no operation is running, so a nested Start leaves the
            // outer progress bar where it was.
            if (_messages.Count == 0)
            {
                _currentRatio = 0.0f;
            }
            var currentMessageNode = _messages.AddLast(progressScreenMessage);
            if (!enableInitialDelay)
            {
                _initialDelay = false;
                NotifyPropertiesChanged();
            }
            else
            {
                // Only the first operation starts a delay. A nested Start with delay keeps
                // whatever state the outer one set, while a Start without delay ends any delay at
                // once.
                if (_messages.Count == 1)
                {
                    _initialDelay = true;
                }
                NotifyPropertiesChanged();
                // Captured here so the timer thread can post its callback back onto the calling
                // thread's context.
                var syncContext = SynchronizationContext.Current; // mainThreadContext
                (new Thread(() =>
                {
                    Thread.Sleep(150);
                    syncContext.Post(_ =>
                    {
                        // Skips the change if every operation has already finished or a later
                        // Start has already cleared the delay.
                        if (IsLocking && _initialDelay)
                        {
                            _initialDelay = false;
                            NotifyPropertiesChanged();
                        }
                        return;
                    }, null);
                })).Start();
            }
            return currentMessageNode;
        }

        public void Update(object node, double ratio)
        {
            // Progress from nested operations is ignored; only the oldest operation drives the
            // bar.
            if (_messages.First != node)
            {
                return;
            }

            _currentRatio = ratio;
            NotifyPropertiesChanged();
        }

        public void Finish(object node)
        {
            // The token must be a node returned by Start. Each Finish pairs its Restore call with
            // the Enable call of its Start.
            var messageNode = (LinkedListNode<string>)node;
            _messages.Remove(messageNode);
            _currentRatio = 0.0f;
            RunInBackgroundUtil.Restore();
            NotifyPropertiesChanged();
        }

        public bool IsLocking => _messages.Count > 0;
        public bool IsNotLocking => _messages.Count <= 0;

        private void NotifyPropertiesChanged()
        {
            OnPropertyChanged(nameof(IsCursorActive));
            OnPropertyChanged(nameof(IsLocking));
            OnPropertyChanged(nameof(IsNotLocking));
            OnPropertyChanged(nameof(Message));
            OnPropertyChanged(nameof(BackgroundColor));
            OnPropertyChanged(nameof(ProgressScale));
            OnPropertyChanged(nameof(Ratio));
        }

    }
}
