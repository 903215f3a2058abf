/*
 * Defines the contracts for an async-operation framework. An operation can be polled for
 * completion, exposes an exception, can be cancelled, and yields an IEnumerator so a coroutine can
 * drive it; variants add progress, a result, or both. Around this sit abstractions for starting
 * coroutines, sending callbacks to the main thread, reference-counted handlers that share one
 * underlying operation, delayed proxy operations started later from a factory, and shared
 * operation slots. Each factory here takes the finish callback as a parameter, so completion is
 * reported by callback and not by return value.
 */
using System;
using System.Collections;

namespace Zenmetor.AsyncOperations
{
	public interface IAsyncOperation
	{
		bool isFinished { get; }
		Exception exception { get; }

		void Cancel();
		IEnumerator GetEnumerator();
	}

	public interface IAsyncAction<OperationProgress> : IAsyncOperation
	{
		OperationProgress progress { get; }
	}

	public interface IAsyncFunc<OperationResult> : IAsyncOperation
	{
		OperationResult result { get; }
	}

	public interface IAsyncFunc<OperationProgress, OperationResult> : IAsyncOperation
	{
		OperationProgress progress { get; }
		OperationResult result { get; }
	}

	/// <summary>
	/// The factory gets the finish callback up front, typed to the same operation, so the operation
	/// it creates can report itself when it is done.
	/// </summary>
	public delegate TOperation OperationFactory<TOperation>(Action<TOperation> operationFinishedCallback);
}

namespace Zenmetor.AsyncOperations.Coroutines
{
	public interface ICoroutineStarter
	{
		object StartCoroutine(IEnumerator enumerator);
		void StopCoroutine(IEnumerator enumerator);
	}
}

namespace Zenmetor.AsyncOperations.MainThreadCallbackPump
{
	public interface IMainThreadCallbackPump
	{
		void CallOnMainThread(Action callback);
	}
}

namespace Zenmetor.AsyncOperations.OperationRefCounter
{
	public interface IOperationHandler
	{
		void FinishOperation();
	}

	public delegate void IOperationHandlerCancelledCallback(IOperationHandler handler);

	/// <summary>
	/// Because TOperationHandler is marked out, the delegate is covariant in it, so a factory that
	/// returns a derived handler type can be used where one returning a base type is expected.
	/// </summary>
	public delegate TOperationHandler IOperationHandlerFactory<TOperation, out TOperationHandler>(TOperation handledOperation, IOperationHandlerCancelledCallback onHandlerCanceled, Action<TOperation> onFinishCallback);

	public interface IOperationRefCounter<TOperation> where TOperation : IAsyncOperation
	{
		TOperation GetHandler(Action<TOperation> userCallback);
	}
}

namespace Zenmetor.AsyncOperations.ProxyOperations
{
	public interface IDelayedOperation<TOperation> where TOperation : IAsyncOperation
	{
		void StartOperation(OperationFactory<TOperation> factory);
	}
}

namespace Zenmetor.AsyncOperations.SharedOperationSlot
{
	/// <summary>
	/// TDelayedOperation must be both the operation type and a delayed operation of it. The caller
	/// can therefore hand it out at once as a TOperation and start the real work later through
	/// StartOperation.
	/// </summary>
	public delegate TDelayedOperation DelayedOperationFactory<TOperation, TDelayedOperation>(Action<TOperation> onFinishedCallback)
		where TOperation : class, IAsyncOperation
		where TDelayedOperation : Zenmetor.AsyncOperations.ProxyOperations.IDelayedOperation<TOperation>, TOperation;

	public interface ISharedOperationSlot<TOperation>
	{
		TOperation GetHandler(Action<TOperation> onHandlerFinished);
	}

	public delegate Zenmetor.AsyncOperations.OperationRefCounter.IOperationRefCounter<TOperation> OperationRefCounterFactory<TOperation>(Action<TOperation> operationFinishedCallback, Action<TOperation> operationCancelInvokedCallback)
		where TOperation : IAsyncOperation;
}
