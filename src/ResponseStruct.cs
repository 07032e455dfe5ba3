/*
 * Pairs an unsigned index with a list of responses; a new instance starts at index 0 with an
 * empty, non-null list.
 */
using System;
using System.Collections.Generic;

namespace Zaltetec.Monitoring.Client
{
    public class ResponseStruct
    {
        UInt32 uindex;
        public UInt32 Index
        {
            get { return uindex; }
            set { uindex = value; }
        }
        List<IResponse> list_response;
        public List<IResponse> ResponseList
        {
            get { return list_response; }
            set { list_response = value; }
        }

        public ResponseStruct()
        {
            Index = 0;
            ResponseList = new List<IResponse>();
        }
    }
}
