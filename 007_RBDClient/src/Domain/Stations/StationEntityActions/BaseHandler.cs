/*
 * Links handlers for one context type into a singly linked chain, where the base handler forwards
 * the context to the next; the example builds a two-handler chain.
 */
using System;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
    internal class BaseHandler<T>
    {
        private BaseHandler<T> _nextHandler;
        private T _context;
        
        public BaseHandler()
        {
            
        }
        
        /// <summary>
        /// Replaces the next link outright, so any handlers already after this one drop out of the
        /// chain.
        /// </summary>
        public void SetNext(BaseHandler<T> nextHandler)
        {
            _nextHandler = nextHandler;
        }

        /// <summary>
        /// Recurses to the tail and appends there, so calling it with B then C on A gives A→B→C.
        /// </summary>
        public void AddHandler(BaseHandler<T> handler)
        {
            if (_nextHandler != null)
                _nextHandler.AddHandler(handler);
            else
                _nextHandler = handler;
        }

        public virtual void Handle(T context)
        {
            _nextHandler.Handle(context);
        }

    }

    public class BaseHandlerChainExample
    {
        public void BuildTwoHandlerChain()
        {
            var startHanler = new BaseHandler<Int32>();
            var endHanler = new BaseHandler<Int32>();

            startHanler.AddHandler(endHanler);
        }
    }
}
