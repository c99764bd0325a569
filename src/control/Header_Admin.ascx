<%@ Control Language="C#" %>
<table>
    <tr>
        <td><b>Online Job Portal - Administrator</b></td>
    </tr>
</table>
