/*
 * Declares a filter contract that takes a list of Item and returns a list of Item.
 */
using System.Collections.Generic;
using com.garlator.model.item;

namespace com.garlator.model.item.filter
{
    public interface ItemCriteria
    {
        List<Item> MeetCriteria(List<Item> items);
    }
}
